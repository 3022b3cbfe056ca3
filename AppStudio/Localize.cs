/*
 * Supplies the application's user-interface text in one language, picked the first time any text
 * is requested. CreateTextArray reads a two-letter language and country from
 * melveLia.pSystemClr.Localize. It first matches a combined language-plus-country key, then the
 * language alone, and then calls one of the table builders. Each builder returns a 136-entry
 * string array with the messages in the same slot order. The private TextArray property builds
 * that array on its first read and keeps it in mTextArray. Every public property returns one fixed
 * slot, so slot N is the same message in every table. An empty locale yields numbered
 * placeholders, and any other unmatched locale gets English.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace AppStudio {
    /// <summary>
    /// Static, so one chosen table serves every caller in the process. Callers never see the arrays
    /// or the locale logic, only the named properties that index into the cached table.
    /// </summary>
    public static class Localize {
        /// <summary>
        /// Cache for the table chosen on first access; null means it has not been built yet. Only
        /// the TextArray getter assigns it. The locale is therefore fixed for the rest of the
        /// process, even if system settings change after the first text request.
        /// </summary>
        private static string[] mTextArray = null;

        /// <summary>
        /// Picks the table builder for the current locale in three tiers: the exact
        /// language-plus-country key, then the language alone, then the empty-key check and the
        /// English default. Every comparison uses InvariantCultureIgnoreCase, so "ZH" plus "tw"
        /// matches just as "zh" plus "TW" does. Only the TextArray getter calls this method.
        /// </summary>
        private static string[] CreateTextArray() {
            // Language part of the lookup, for example "de". It decides the table whenever the
            // combined key has no entry of its own.
            string TwoLetterLanguageName = melveLia.pSystemClr.Localize.TwoLetterLanguageName;
            // Country part, used only inside compound_key. A country alone never selects a table,
            // but a non-empty country keeps the key from being empty, so the result is English
            // instead of placeholders.
            string TwoLetterCountryName  = melveLia.pSystemClr.Localize.TwoLetterCountryName;

            // String concatenation with + turns a null part into nothing, so the key is never
            // null. For example, "zh" + "TW" gives "zhTW", "de" + null gives "de", and null + null
            // gives the empty string that the check near the end catches.
            string compound_key = TwoLetterLanguageName + TwoLetterCountryName;
              // Country-specific tables are tried before any language-only match. Without this
              // order, "zh" plus "TW" would reach the plain "zh" branch below and get the
              // Simplified Chinese table instead of the Traditional one.
              if (String.Equals(compound_key, "kokr", StringComparison.InvariantCultureIgnoreCase)) {
                // "ko" with "KR" lands here. "ko" with any other country reaches the same table
                // through the language-only branch further down.
                return CreateTextArray_kokr();
              }
              else if (String.Equals(compound_key, "zhtw", StringComparison.InvariantCultureIgnoreCase)) {
                // Traditional-script Chinese table. This exact key is its only route in, because
                // no language-only branch returns it.
                return CreateTextArray_zhtw();
              }
              else if (String.Equals(compound_key, "zhcn", StringComparison.InvariantCultureIgnoreCase)) {
                // Same table the plain "zh" branch returns, so "zhCN" and, for example, "zhSG" get
                // identical text.
                return CreateTextArray_zhcn();
              }

              // Second tier, the language code alone. Each branch returns, so the first match wins
              // and neither later branches nor the final checks run.
              if (String.Equals(TwoLetterLanguageName, "en", StringComparison.InvariantCultureIgnoreCase)) {
                // "en" with any country, such as "enGB" or "enUS", comes here. The same table is
                // also the final default for unrecognized languages.
                return CreateTextArray_en();
              }
              else if (String.Equals(TwoLetterLanguageName, "de", StringComparison.InvariantCultureIgnoreCase)) {
                // Any German locale, for example "deAT" or "deCH", shares this one table because
                // no German compound key is checked above.
                return CreateTextArray_de();
              }
              else if (String.Equals(TwoLetterLanguageName, "es", StringComparison.InvariantCultureIgnoreCase)) {
                // Spanish for every country, since no compound key for "es" exists; "esES" and
                // "esMX" give the same text.
                return CreateTextArray_es();
              }
              else if (String.Equals(TwoLetterLanguageName, "nl", StringComparison.InvariantCultureIgnoreCase)) {
                // Dutch for "nl" with any country.
                return CreateTextArray_nl();
              }
              else if (String.Equals(TwoLetterLanguageName, "pl", StringComparison.InvariantCultureIgnoreCase)) {
                // Polish for "pl" with any country.
                return CreateTextArray_pl();
              }
              else if (String.Equals(TwoLetterLanguageName, "fr", StringComparison.InvariantCultureIgnoreCase)) {
                // French for any country, e.g. "frFR" and "frCA" alike.
                return CreateTextArray_fr();
              }
              else if (String.Equals(TwoLetterLanguageName, "it", StringComparison.InvariantCultureIgnoreCase)) {
                // Italian for "it" with any country.
                return CreateTextArray_it();
              }
              else if (String.Equals(TwoLetterLanguageName, "pt", StringComparison.InvariantCultureIgnoreCase)) {
                // Portuguese for any country: "ptBR" and "ptPT" both miss the compound checks and
                // both end here.
                return CreateTextArray_pt();
              }
              else if (String.Equals(TwoLetterLanguageName, "ja", StringComparison.InvariantCultureIgnoreCase)) {
                // Japanese table for "ja" with any country.
                return CreateTextArray_ja();
              }
              else if (String.Equals(TwoLetterLanguageName, "ko", StringComparison.InvariantCultureIgnoreCase)) {
                // Catches Korean-language locales whose country is not "KR", routing them to the
                // same table the "kokr" key uses.
                return CreateTextArray_kokr();
              }
              else if (String.Equals(TwoLetterLanguageName, "zh", StringComparison.InvariantCultureIgnoreCase)) {
                // Any Chinese locale other than the "zhtw" key, for example "zhHK", falls back to
                // the Simplified table.
                return CreateTextArray_zhcn();
              }
              else if (String.Equals(TwoLetterLanguageName, "tr", StringComparison.InvariantCultureIgnoreCase)) {
                // Turkish for "tr" with any country.
                return CreateTextArray_tr();
              }
              else if (String.Equals(TwoLetterLanguageName, "ru", StringComparison.InvariantCultureIgnoreCase)) {
                // Russian for "ru" with any country.
                return CreateTextArray_ru();
              }
              else if (String.Equals(TwoLetterLanguageName, "sv", StringComparison.InvariantCultureIgnoreCase)) {
                // Swedish for "sv" with any country.
                return CreateTextArray_sv();
              }
              else if (String.Equals(TwoLetterLanguageName, "no", StringComparison.InvariantCultureIgnoreCase)) {
                // Three codes share one table: "no" here, and "nn" and "nb" in the next two
                // branches. For example, "nb" plus "NO" gives "nbNO", which matches no compound
                // key and then reaches the "nb" branch.
                return CreateTextArray_no();
              }
              else if (String.Equals(TwoLetterLanguageName, "nn", StringComparison.InvariantCultureIgnoreCase)) {
                return CreateTextArray_no();
              }
              else if (String.Equals(TwoLetterLanguageName, "nb", StringComparison.InvariantCultureIgnoreCase)) {
                return CreateTextArray_no();
              }
              else if (String.Equals(TwoLetterLanguageName, "da", StringComparison.InvariantCultureIgnoreCase)) {
                // Danish for "da" with any country.
                return CreateTextArray_da();
              }
              else if (String.Equals(TwoLetterLanguageName, "fi", StringComparison.InvariantCultureIgnoreCase)) {
                // Finnish for "fi", the last language-only branch; anything not matched by now
                // falls through to the checks below.
                return CreateTextArray_fi();
              }
            
            // Reached only when no language matched. An empty key means both parts were null or
            // empty, and the placeholder table then shows numbered markers instead of guessing a
            // language. A non-empty key skips this check and gets English, even one built from the
            // country alone, such as "" plus "US".
            if (String.IsNullOrEmpty(compound_key))
              return CreateTextArray_NULL();

            // Default for any unrecognized language with a non-empty key, for example "csCZ" or
            // "huHU".
            return CreateTextArray_en();
        }

      /// <summary>
      /// English table. Its slot order defines what each index read by the properties below means,
      /// and every other builder lists the same 136 messages in the same order. To add a message,
      /// append a string at the same position in every builder, raise the count in
      /// CreateTextArray_NULL, and add a property that reads the new index.
      /// </summary>
      private static string[] CreateTextArray_en() {
        // Builds a new array on each call. The TextArray getter calls the builder only while
        // mTextArray is null, so in practice one table is built and then reused.
        return (new string[]{"Show all objects",
"Add to group",
"Start",
"Media Encoder Settings",
"Create Team Project",
"Cancel",
"Yellow",
"Input device",
"Solid Objects",
"Compare View",
"Zero depth at",
"Layer",
"Ungroup",
"The finished video with effects is shown.",
"The timeline-cursor must be in the the object time-range.",
"Timeline",
"OK",
"Show Solid Layers",
"Independent of the selection all objects are displayed.",
"Effect Lift",
"Linked with edit object",
"Distribute this folder to the team members",
"Block Size",
"For object tracking, move the timeline cursor\r\n      =\r\n      Use Keyboard keys:\r\n      - Key \"B\" one frame back\r\n      - Key \"N\" to next frame\r\n      - or numeric keypad \"4\" and \"6\" keys\r\n      - Rotation and scale by cursor keys\r\n      Or use external (hardware) devices such as \"Pedals\"\r\n      (Highly recommended for best possible workflow!)",
"Edit mode",
"View Source",
"ToDo-Markers",
"Include similar criteria",
"Key frames",
"Show filling problems",
"Information",
"Only the selected objects are visible and can be edited.",
"The maximum number of tracks was reached. For edit several tracks an extended license is required.",
"Project files",
"Sets the object depth without changing the object size.",
"Ellipse",
"Error",
"Compacted",
"Polygon",
"AI Layers",
"Selector",
"Set layer start to the current time",
"There are no editable layers selected.",
"Events",
"Couldn't connect to the server.",
"Setup",
"Protected means that the video remains unchanged under the mask.\r\n      Use:\r\n      - Thereby a video effect at a given point can be easily neutralized.\r\n      - Particular points in the video can be protected from change by an effect.",
"Display modes",
"Layers",
"Clips have new layer(s)",
"Effect ON or OFF",
"The object frame will be displayed.",
"Effects",
"View Mixture",
"Presets",
"Raw",
"Mask",
"Properties",
"Project autosave",
"Off",
"Error",
"Magenta",
"Add Layer",
"Delete",
"Smoothing",
"Output Media-Bin",
"Quality",
"Move Down",
"The object frame disappears when the mouse pointer leaves the canvas.",
"Show all Layers",
"Delete selected Layer(s)",
"Start",
"Paint",
"Required for the later import",
"Undo Protocol",
"Right Eye",
"Rectangle",
"Clips added",
"Media Bin",
"Enabled:\r\n      The object will be displayed filled.\r\n\r\n      Disabled:\r\n      The object will be displayed framed.",
"Normal Image Size",
"Workspace",
"Show only selected objects",
"User Interface",
"Information",
"Create timeline with the AI",
"Playback Image Size",
"Red",
"Project Settings",
"Symbol",
"Areas that are not correctly filled are displayed as checkerboard patterns.\r\n      If there are such areas visible you should increase the \"Neighbor images\".\r\n      (All color filling methods will always be marked in this way.)",
"Anaglyph",
"Locked",
"Hide unselected Layers",
"Options",
"Contour",
"Arrow",
"Camera Profile",
"Protected/Excluded",
"Clips ignored",
"The source video without effects is shown.",
"Left Eye",
"Timelines",
"Please check:\r\n      - Internet and Firewall\r\n      - Customer ID",
"Edit",
"A special license is required for a spherical video.",
"Layer is locked and cannot be changed.",
"Set layer end to the current time",
"Green",
"Customize",
"Undo",
"Effect Layer",
"Exclude similar criteria",
"Video",
"Team leader files",
"Protection/Exclusion Layer",
"Project",
"Files for team members",
"View Result",
"Object Viewer",
"Move Up",
"The Team-project files were created.",
"Visible Elements",
"What's to do? Take an Edit mode (like Ellipse) and mask the Object. Use the tracking tool to track the object-mask.\r\n      Important: The object must be masked throughout the entire processing time.",
"Team project files were imported",
"Import Media",
"Mosaic",
"Do not consider level(s) any further",
"Blue",
"Enabled",
"Bold",
"View keyframes in the Timeline.\r\n      This also allows the editing of keyframes.",
"Basics",
"Cyan",
"Time code",
"Show Grid"});
      }
      /// <summary>
      /// German table, chosen for "de" with any country. Its multi-line entries keep CR-LF breaks
      /// and leading spaces like the English ones. At slot 23 it has an extra blank line, so the
      /// line count of a tooltip can differ between languages.
      /// </summary>
      private static string[] CreateTextArray_de() {
        // Slot 0 of the German table; the property reading index 0 shows "Alle Objekte anzeigen"
        // when this table is active.
        return (new string[]{"Alle Objekte anzeigen",
"Zur Gruppe hinzufügen",
"Start",
"Media Encoder-Einstellungen",
"Team-Projekt erstellen",
"Abbrechen",
"Gelb",
"Eingabegerät",
"Solide Objekte",
"Vergleichsansicht",
"Null-Tiefe bei",
"Ebene",
"Gruppe auflösen",
"Das fertige Video mit Effekten wird dargestellt.",
"Die Zeitmarke muss sich im Objekt-Zeitbereich befinden.",
"Zeitleiste",
"Ok",
"Ebenen massiv anzeigen",
"Unabhängig von der Auswahl werden alle Objekte angezeigt.",
"Effekt-Lift",
"Verknüpft mit Bearbeitungsobjekt",
"Verteilen Sie diesen Ordner an die Teammitglieder",
"Blockgröße",
"Zur Objektverfolgung den Timeline-Cursor bewegen.\r\n      =\r\n      Die Tastatur verwenden:\r\n      - Taste \"B\" ein Bild zurück\r\n      - Taste \"N\" zum nächsten Bild\r\n      - oder Num-Block \"4\" und \"6\" Tasten\r\n      - Drehung und Skalierung durch Cursortasten\r\n\r\n      Oder verwenden Sie externe (Hardware) Geräte wie z.B. \"Pedals\"\r\n      (Sehr empfehlenswert für bestmöglichen Arbeitsablauf!)",
"Bearbeitungsmodus",
"Original anzeigen",
"ToDo-Markierungen",
"Ähnliche Kriterien einbeziehen",
"Keyframes",
"Füllprobleme zeigen",
"Information",
"Nur die ausgewählten Objekte sind sichtbar und können bearbeitet werden.",
"Die maximale Anzahl an Spuren wurde erreicht. Für die Bearbeitung mehrerer Spuren ist eine erweiterte Lizenz erforderlich.",
"Projektdateien",
"Legt die Objekttiefe fest, ohne die Objektgröße zu ändern.",
"Ellipse",
"Fehler",
"Verdichtet",
"Polygon",
"KI Ebenen",
"Selektor",
"Start der Ebene auf die aktuelle Zeit setzen.",
"Es sind derzeit keine editierbare Ebenen ausgewählt.",
"Ereignisse",
"Verbindung zum Server konnte nicht hergestellt werden.",
"Einrichten",
"Geschützt bedeutet, dass das Video unter der Maske unverändert bleibt.\r\n      Verwendung:\r\n      - Dadurch kann ein Video-Effekt an einer bestimmten Stelle einfach neutralisiert werden.\r\n      - Bestimmte Stellen im Video können vor Veränderungen durch einen Effekt geschützt werden.",
"Darstellungsarten",
"Ebenen",
"Clips haben neue Ebene(n)",
"Effekt ein- oder ausschalten",
"Der Objektrahmen wird angezeigt.",
"Effekte",
"Zeige Mixtur",
"Vorlagen",
"Roh",
"Maske",
"Eigenschaften",
"Projekt auto. speichern",
"Ausgeschaltet",
"Fehler",
"Magenta",
"Ebene hinzufügen",
"Löschen",
"Glättung",
"Ausgabe Medienablage",
"Qualität",
"nach unten verschieben",
"Der Objektrahmen verschwindet, wenn der Mauszeiger die Leinwand verlässt.",
"Alle Ebenen anzeigen",
"Ausgewählte Ebene(n) löschen",
"Start",
"Anstrich",
"Erforderlich für den späteren Import",
"Undo Protokoll",
"Rechtes Auge",
"Rechteck",
"Clips hinzugefügt",
"Medienablage",
"Aktiviert:\r\n      Das Objekt wird gefüllt dargestellt.\r\n\r\n      Nicht aktiviert:\r\n      Das Objekt wird umrahmt dargestellt.",
"Normale Bildgröße",
"Arbeitsplatz",
"Nur ausgewählte Objekte anzeigen",
"Benutzeroberfläche",
"Information",
"Timeline mit der KI erstellen",
"Wiedergabe-Bildgröße",
"Rot",
"Projekteinstellungen",
"Symbol",
"Nicht korrekt füllbare Bereiche werden als Schachbrettmuster angezeigt.\r\n      Wenn solche Bereiche sichtbar sind, sollten Sie den \"Nachbarbilder\" erhöhen.\r\n\r\n      (Alle Farbfüllmethoden werden immer auf diese Weise markiert.)",
"Anaglyph",
"Verriegelt",
"Nicht ausgewählte Ebenen ausblenden",
"Optionen",
"Kontur",
"Pfeil",
"Kameraprofil",
"Geschützt/ausgeschlossen",
"Clips wurden ignoriert",
"Das Quellvideo ohne Effekte wird dargestellt.",
"Linkes Auge",
"Zeitleisten",
"Bitte prüfe:\r\n      - Internet und Firewall\r\n      - Kundennummer",
"Bearbeiten",
"Für ein sphärisches Video ist eine spezielle Lizenz erforderlich.",
"Ebene ist gesperrt und kann nicht geändert werden.",
"Ende der Ebene auf die aktuelle Zeit setzen.",
"Grün",
"Anpassen",
"Rückgängig",
"Effekt-Ebene",
"Ähnliche Kriterien ausschließen",
"Video",
"Teamleiter-Dateien",
"Schutz-/Ausschluss-Ebene",
"Projekt",
"Dateien für Teammitglieder",
"Ergebnis anzeigen",
"Objektbetrachter",
"nach oben verschieben",
"Die Team-Projektdateien wurden erstellt.",
"Sichtbare Elemente",
"Was ist zu tun? Nehmen Sie einen Bearbeitungsmodus (wie Ellipse) und maskieren Sie das Objekt. Verwenden Sie das Tracking-Tool,\r\n      um die Objektmaske zu verfolgen. Wichtig: Das Objekt muss während der gesamten Bearbeitungszeit maskiert sein.",
"Team-Projektdateien wurden importiert",
"Medien importieren",
"Mosaik",
"Ebene(n) nicht weiter berücksichtigen",
"Blau",
"Aktiv",
"Fett",
"Keyframes in der Zeitleiste anzeigen.\r\n      Das ermöglicht auch die Bearbeitung der Keyframes.",
"Grundlagen",
"Cyan",
"Zeitcode",
"Raster anzeigen"});
      }
      /// <summary>
      /// Korean table, reached from the compound key "kokr" or from language "ko" with any other
      /// country. Slot 16 here is "확인", which the OK property returns under this table.
      /// </summary>
      private static string[] CreateTextArray_kokr() {
        return (new string[]{"모든 오브젝트 표시",
"그룹에 추가",
"시작",
"미디어 인코더 설정",
"팀 프로젝트 만들기",
"취소",
"황색",
"입력 장치",
"고체 물체",
"비교 보기",
"깊이 0",
"레이어",
"그룹해제",
"효과가 적용된 완료된 비디오가 표시됩니다.",
"타임라인 커서는 오브젝트 시간 범위 내에 있어야합니다.",
"시간대",
"확인",
"고체 레이어 표시",
"선택과 관계없이 모든 객체가 표시됩니다.",
"효과 올리기",
"편집 대상에 연결됨",
"팀원에게이 폴더 배포",
"블록 크기",
"오브젝트 추적을 위해 타임 라인 커서를 이동하세요\r\n      =\r\n      키보드 키 사용:\r\n      - 키 \"B\" 하나의 프레임 뒤로\r\n      - 키 \"N\" 다음 프레임으로\r\n      - 또는 숫자 패드 \"4\" 및 \"6\"\r\n      - 커서 키로 회전 및 스케일 조정\r\n      또는 \"페달\"과 같은 외부 (하드웨어) 장치 사용\r\n      (최상의 워크플로우를 위해 강력히 추천합니다!)",
"편집 모드",
"원본 보기",
"할 일 마커",
"유사한 기준 포함",
"키프레임",
"채우기 문제 보기",
"정보",
"선택한 객체만 표시되어 편집할 수 있습니다.",
"최대 트랙 수에 도달했습니다. 여러 트랙을 편집하려면 확장 라이선스가 필요합니다.",
"프로젝트 파일",
"객체 크기 변경 없이 객체 깊이 설정",
"타원",
"오류",
"압축한",
"다각형",
"AI 레이어",
"선택 도구",
"현재 시간으로 레이어 시작 설정",
"편집할 수 있는 레이어가 선택되지 않았습니다.",
"이벤트",
"서버에 연결할 수 없습니다.",
"설정",
"보호 된 것은 마스크 아래의 동영상이 변경되지 않는다는 것을 의미합니다.\r\n      사용 방법:\r\n      - 이를 통해 특정 지점에서 동영상 효과를 쉽게 중립화 할 수 있습니다.\r\n      - 효과에 의해 변경에서 보호되는 동영상의 특정 지점이 있습니다.",
"화면 표시 방식",
"레이어",
"클립에 새 레이어가 있습니다",
"효과 켜기/끄기",
"객체 프레임이 표시됩니다.",
"효과",
"혼합물 보기",
"프리셋",
"원시",
"마스크",
"속성",
"프로젝트 자동 저장",
"끄기",
"오류",
"마젠타",
"레이어 추가",
"삭제",
"스무딩",
"미디어-빈 출력",
"품질",
"아래로 이동",
"마우스 포인터가 캔버스를 벗어나면 오브젝트 프레임이 사라집니다.",
"모든 레이어 표시",
"선택한 레이어 삭제",
"시작",
"페인트",
"나중에 가져오기에 필요합니다",
"실행 취소 프로토콜",
"오른쪽 눈",
"사각형",
"클립 추가됨",
"미디어 빈",
"활성화됨:\r\n      객체가 채워져서 표시됩니다.\r\n\r\n      비활성화됨:\r\n      객체가 테두리만 표시됩니다.",
"일반 이미지 크기",
"작업 공간",
"선택한 객체만 표시",
"사용자 인터페이스",
"정보",
"AI로 타임라인 만들기",
"재생 이미지 크기",
"빨간색",
"프로젝트 설정",
"심볼",
"올바르게 채워지지 않은 영역은 체커보드 패턴으로 표시됩니다.\r\n      이러한 영역이 표시되면 \"이웃 이미지\"를 늘려야합니다.\r\n\r\n      (모든 색 채우기 방법은 항상이 방식으로 표시됩니다.)",
"안애글리프",
"잠금됨",
"선택되지 않은 레이어 숨기기",
"옵션",
"윤곽선",
"화살표",
"카메라 프로필",
"보호됨/제외됨",
"무시 된 클립",
"효과 없는 소스 비디오가 표시됩니다.",
"왼쪽 눈",
"타임 라인",
"다음을 확인하세요:\r\n      - 인터넷 및 방화벽\r\n      - 고객 ID",
"편집",
"구면 동영상에는 특별한 라이선스가 필요합니다.",
"레이어가 잠겨 있으므로 변경할 수 없습니다.",
"레이어 종료 시간을 현재 시간으로 설정",
"그린",
"맞춤 설정",
"취소",
"효과 레이어",
"유사한 기준 제외",
"비디오",
"팀 리더 파일",
"보호/제외 레이어",
"프로젝트",
"팀 멤버용 파일",
"결과 보기",
"객체 뷰어",
"위로 이동",
"팀 프로젝트 파일이 생성되었습니다.",
"보이는 요소",
"무엇을 해야합니까? Ellipse와 같은 편집 모드를 사용하여 개체에 마스크를 적용하십시오. 추적 도구를 사용하여 개체 마스크를 추적합니다.\r\n      중요 : 개체는 처리 전체 기간 동안 마스크를 적용해야합니다.",
"팀 프로젝트 파일이 가져와졌습니다",
"미디어 가져오기",
"모자이크",
"Do not consider level(s) any further",
"파란색",
"활성화됨",
"굵게",
"타임 라인에서 키프레임 보기.\r\n      이는 키프레임 편집도 가능합니다.",
"기본",
"시안",
"타임 코드",
"그리드 표시"});
      }
      /// <summary>
      /// Traditional Chinese table. The compound key "zhtw" is its only entry point, so "zh" with a
      /// country such as "HK" never gets it.
      /// </summary>
      private static string[] CreateTextArray_zhtw() {
        return (new string[]{"顯示所有物件",
"新增至群組",
"開始",
"媒體編碼器設定",
"建立團隊專案",
"取消",
"黃色",
"輸入設備",
"實體物體",
"比較檢視",
"零深度",
"圖層",
"取消群組",
"顯示應用效果後的完成影片。",
"時間軸游標必須在物件的時間範圍內。",
"時間軸",
"確定",
"顯示實心圖層",
"無論選擇如何，所有物件都會顯示。",
"特效提高",
"與編輯對象連接",
"將此文件夾分發給團隊成員",
"區塊大小",
"若要追踪物件，請移動時間軸游標\r\n      =\r\n      使用鍵盤按鍵：\r\n      - 鍵“B”一幀後退\r\n      - 鍵“N”到下一幀\r\n      - 或數字鍵盤上的“4”和“6”鍵\r\n      - 使用游標鍵旋轉和縮放\r\n\r\n      或使用外部（硬體）設備，例如“踏板”\r\n      （強烈推薦以獲得最佳工作流程！）",
"編輯模式",
"檢視原始",
"待辦事項標記",
"包括類似的標準",
"主畫格",
"顯示填充問題",
"資訊",
"只有所選擇的物件才會顯示，且可以進行編輯。",
"已達到最大軌道數。編輯多個軌道需要擴展許可證。",
"專案檔案",
"設置物件深度，而不更改物件大小。",
"橢圓",
"錯誤",
"壓縮",
"多邊形",
"AI圖層",
"選取器",
"將圖層開始設定為目前時間",
"未選取可編輯圖層。",
"活動",
"無法連線至伺服器。",
"設定",
"受保護表示視頻在遮罩下保持不變。\r\n      使用方法：\r\n      - 因此，可以輕鬆地中和給定點的視頻效果。\r\n      - 可以使用效果保護視頻中的特定點免受更改。",
"顯示模式",
"圖層",
"片段有新圖層",
"開啟或關閉效果",
"將顯示對象框架。",
"特效",
"查看混合物",
"預設項目",
"未處理",
"遮罩",
"屬性",
"專案自動儲存",
"關閉",
"錯誤",
"洋紅",
"新增圖層",
"刪除",
"平滑",
"輸出媒體匣",
"品質",
"下移",
"滑鼠游標離開畫布後，物體框架消失。",
"顯示所有圖層",
"刪除所選圖層",
"開始",
"畫",
"後來的匯入需要",
"撤銷協議",
"右眼",
"矩形",
"已新增片段",
"媒體資源庫",
"啟用：\r\n      物件將顯示為填充的。\r\n\r\n      未啟用：\r\n      物件將顯示為有框的。",
"正常圖像大小",
"工作空間",
"僅顯示選定的物件",
"使用者介面",
"資訊",
"使用AI創建時間軸",
"回放圖像大小",
"紅色",
"專案設定",
"符號",
"未正確填充的區域會顯示為棋盤格模式。\r\n      如果有這樣的區域可見，您應該增加「鄰居圖像」。\r\n\r\n      (所有彩色填充方法都將以此方式標記。)",
"立體眼鏡圖",
"已鎖定",
"隱藏未選圖層",
"選項",
"輪廓",
"箭頭",
"相機設定檔",
"已保護/已排除",
"已忽略的片段",
"顯示未經效果處理的來源視頻。",
"左眼",
"時間軸",
"請檢查：\r\n      - 網路和防火牆\r\n      - 客戶 ID",
"編輯",
"球面視頻需要特殊許可證。",
"圖層被鎖定，無法更改。",
"將圖層結束設定為當前時間",
"綠色",
"自訂",
"復原",
"效果圖層",
"排除類似的標準",
"視訊",
"小組負責人檔案",
"保護/排除層",
"專案",
"團隊成員檔案",
"檢視結果",
"物件檢視器",
"向上移動",
"已建立團隊專案檔案。",
"可見元素",
"該怎麼做？選擇編輯模式（如橢圓形）並將遮罩套用於物件上。使用跟踪工具跟踪物件遮罩。\r\n      重要提示：整個處理過程中都必須對物件進行遮罩。",
"已匯入團隊專案檔案",
"匯入媒體",
"馬賽克",
"Do not consider level(s) any further",
"藍色",
"已啟用",
"粗體",
"在時間軸上查看關鍵影格。\r\n      這也可以編輯關鍵影格。",
"基礎",
"青綠色",
"時間碼",
"顯示格線"});
      }
      /// <summary>
      /// Simplified Chinese table, used for "zhcn" and for every other "zh" locale not caught by
      /// the "zhtw" key.
      /// </summary>
      private static string[] CreateTextArray_zhcn() {
        return (new string[]{"显示所有对象",
"添加到组",
"开始",
"媒体编码器设置",
"创建团队项目",
"取消",
"黄色",
"输入设备",
"实体物体",
"对比视图",
"零深度",
"图层",
"取消组合",
"显示应用效果后的完成影片。",
"时间轴游标必须在对象的时间范围内。",
"时间线",
"确定",
"显示实心图层",
"无论选择如何，所有对象都会显示。",
"效果提高",
"与编辑对象连接",
"将此文件夹分发给团队成员",
"块大小",
"为了追踪对象，请移动时间轴游标\r\n      =\r\n      使用键盘键：\r\n      - 键“B”一帧后退\r\n      - 键“N”到下一帧\r\n      - 或数字键盘上的“4”和“6”键\r\n      - 使用光标键旋转和缩放\r\n\r\n      或使用外部（硬件）设备，例如“踏板”\r\n      （强烈推荐以获得最佳工作流程！）",
"编辑模式",
"查看原始视频",
"待办事项标记",
"包括类似的标准",
"关键帧",
"显示填充问题",
"信息",
"只有选择的对象可见，可以编辑。",
"已达到最大轨道数。编辑多个轨道需要扩展许可证。",
"项目文件",
"设置对象深度而不更改对象大小。",
"椭圆",
"错误",
"压缩",
"多边形",
"AI图层",
"选择器",
"将图层开始设置为当前时间",
"未选择可编辑图层。",
"活动",
"无法连接服务器。",
"设置",
"受保护表示视频在遮罩下保持不变。\r\n      使用方法：\r\n      - 因此，可以轻松地中和给定点的视频效果。\r\n      - 可以使用效果保护视频中的特定点免受更改。",
"显示模式",
"图层",
"片段有新图层",
"打开或关闭效果",
"将显示对象框架。",
"特效",
"查看混合物",
"预设",
"未处理",
"口罩",
"属性",
"项目自动保存",
"关闭",
"错误",
"洋红",
"新增图层",
"删除",
"平滑",
"输出媒体库",
"质量",
"下移",
"鼠标指针离开画布时，对象框消失。",
"显示所有图层",
"删除所选图层",
"开始",
"画",
"后来的导入需要",
"撤销协议",
"右眼",
"矩形",
"已添加剪辑",
"媒体库",
"启用：\r\n      对象将显示为填充的。\r\n\r\n      未启用：\r\n      对象将显示为有框的。",
"正常图像大小",
"工作空间",
"仅显示选定的对象",
"用户界面",
"信息",
"使用AI创建时间轴",
"回放图像大小",
"红色",
"项目设置",
"符号",
"未正确填充的区域将显示为棋盘格模式。\r\n      如果有这样的区域可见，您应该增加“邻居图像”。\r\n\r\n      (所有颜色填充方法都将以此方式标记。)",
"立体眼镜图",
"已锁定",
"隐藏未选图层",
"选项",
"轮廓",
"箭头",
"相机配置文件",
"已保护/已排除",
"已忽略的片段",
"显示没有效果的源视频。",
"左眼",
"时间轴",
"请检查：\r\n      - 网络和防火墙\r\n      - 客户 ID",
"编辑",
"球面视频需要特殊许可证。",
"图层已锁定，无法更改。",
"将图层结束设置为当前时间",
"绿色",
"自定义",
"撤销",
"效果层",
"排除类似的标准",
"视频",
"小组领袖档案",
"保护/排除层",
"项目",
"团队成员文件",
"查看结果",
"对象查看器",
"向上移动",
"已创建团队项目文件。",
"可见元素",
"该怎么做？选取编辑模式（如椭圆）并在对象上应用遮罩。使用跟踪工具跟踪对象遮罩。\r\n      重要提示：对象在整个处理时间内必须被遮罩。",
"已导入团队项目文件",
"导入媒体",
"马赛克",
"Do not consider level(s) any further",
"蓝色",
"启用",
"粗体",
"在时间轴上查看关键帧。\r\n      这也可以编辑关键帧。",
"基础",
"青绿色",
"时间码",
"显示网格"});
      }
      /// <summary>
      /// Turkish table for "tr". Its slot 96 is "Ok", meaning arrow, while its slot 16 is "TAMAM".
      /// A slot's text must be read by index, not by matching words across languages.
      /// </summary>
      private static string[] CreateTextArray_tr() {
        return (new string[]{"Tüm nesneleri göster",
"Gruba ekle",
"Başlat",
"Medya Kodlayıcı Ayarları",
"Takım Projesi Oluştur",
"İptal",
"Sarı",
"Giriş aygıtı",
"Sabit Nesneler",
"Karşılaştırma Görünümü",
"Sıfır derinlik",
"Katman",
"Grubu Çöz",
"Efektlerle tamamlanmış video gösterilir.",
"Zaman çizelgesi imleci nesne zaman aralığında olmalıdır.",
"Zaman çizelgesi",
"TAMAM",
"Sabit Katmanları Göster",
"Seçime bağlı olmaksızın tüm nesneler gösterilir.",
"Efekt Yükseltme",
"Düzenleme nesnesiyle bağlantılı",
"Bu klasörü takım üyelerine dağıtın",
"Blok Boyutu",
"Nesneleri izlemek için zaman çizelgesi imlecini taşıyın\r\n      =\r\n      Klavye tuşlarını kullanın:\r\n      - Tuş \"B\" bir kare geriye\r\n      - Tuş \"N\" sonraki kareye\r\n      - veya sayısal tuş takımı \"4\" ve \"6\" tuşları\r\n      - İmleç tuşlarıyla döndürme ve ölçekleme\r\n\r\n      Veya \"Pedal\" gibi harici (donanım) cihazlar kullanın\r\n      (En iyi olası iş akışı için kesinlikle önerilir!)",
"Düzenleme modu",
"Kaynağı Görüntüle",
"Yapılacaklar İşaretleri",
"Benzer kriterleri dahil et",
"Anahtar kareler",
"Dolgu sorunlarını göster",
"Bilgi",
"Yalnızca seçilen nesneler görüntülenebilir ve düzenlenebilir.",
"Maksimum sayıda iz ulaşıldı. Birkaç izi düzenlemek için genişletilmiş bir lisans gerekir.",
"Proje Dosyaları",
"Nesne büyüklüğünü değiştirmeden nesne derinliğini ayarlar.",
"Elips",
"Hata",
"Sıkıştırılmış",
"Çokgen",
"AI Katmanları",
"Seçim Aracı",
"Katman başlangıcını şu anki zamana ayarla",
"Düzenlenebilir katmanlar seçilmedi.",
"Olaylar",
"Sunucuya bağlanılamadı.",
"Kurulum",
"Korumalı, videonun maskenin altında değiştirilmeden kalması anlamına gelir.\r\n      Kullanım:\r\n      - Böylece, belirli bir noktadaki bir video efekti kolayca nötralize edilebilir.\r\n      - Videoda belirli noktalar bir efekt tarafından değişikliklerden korunabilir.",
"Görüntüleme modları",
"Katmanlar",
"Kliplerde yeni katman(lar) bulunuyor",
"Etki AÇIK veya KAPALI",
"Nesne çerçevesi görüntülenecektir.",
"Efektler",
"Karışımı Görüntüle",
"Ön Ayarlar",
"Çiğ",
"Maskeli",
"Özellikler",
"Proje otomatik kayıt",
"Kapalı",
"Hata",
"Mor",
"Katman Ekle",
"Sil",
"Pürüzsüzleştirme",
"Çıktı Medya-Bin",
"Kalite",
"Aşağı taşı",
"Fare imlec çizim alanından ayrıldığında nesne çerçevesi kaybolur.",
"Tüm Katmanları Göster",
"Seçili Katman(lar) Sil",
"Başlat",
"Boya",
"Sonraki ithalat için gereklidir",
"Geri Al Protokolü",
"Sağ Göz",
"Dikdörtgen",
"Klipler eklendi",
"Medya Bölmesi",
"Etkin:\r\n      Nesne dolu olarak görüntülenecek.\r\n      Etkisiz:\r\n      Nesne çerçeveli olarak görüntülenecek.",
"Normal Görüntü Boyutu",
"Çalışma Alanı",
"Sadece seçili nesneleri göster",
"Kullanıcı Arayüzü",
"Bilgi",
"AI ile zaman çizelgesi oluştur",
"Oynatma Görüntü Boyutu",
"Kırmızı",
"Proje Ayarları",
"Sembol",
"Doğru şekilde doldurulmayan alanlar, dama tahtası desenleri olarak gösterilir.\r\n      Eğer böyle alanlar görünürse, \"Komşu resimleri\"ni arttırmalısınız.\r\n\r\n      (Tüm renk doldurma yöntemleri her zaman bu şekilde işaretlenecektir.)",
"Anaglif",
"Kilitli",
"Seçilmemiş Katmanları Gizle",
"Seçenekler",
"Kontur",
"Ok",
"Kamera profili",
"Korunmuş/Hariç tutulmuş",
"Görmezden gelinen klipler",
"Etki olmayan kaynak video gösterilir.",
"Sol Göz",
"Zaman çizelgeleri",
"Lütfen kontrol edin:\r\n      - İnternet ve Güvenlik Duvarı\r\n      - Müşteri Kimliği",
"Düzenle",
"Küresel bir video için özel bir lisans gereklidir.",
"Katman kilitlidir ve değiştirilemez.",
"Katman sonunu geçerli zamana ayarla",
"Yeşil",
"Özelleştir",
"Geri al",
"Efekt Katmanı",
"Benzer kriterleri hariç tut",
"Video",
"Takım lideri dosyaları",
"Koruma/Hariç Tutma Katmanı",
"Proje",
"Takım üyeleri için dosyalar",
"Sonucu görüntüle",
"Nesne Görüntüleyici",
"Yukarı Taşı",
"Takım projesi dosyaları oluşturuldu.",
"Görünür Öğeler",
"Ne yapılacak? Düzenleme modunu (Ellipse gibi) alın ve nesneyi maskeleyin. Nesne maskesini takip etmek için izleme aracını kullanın.\r\n      Önemli: nesne, tüm işlem süresince maskelemeli.",
"Takım proje dosyaları içe aktarıldı",
"Medya İçe Aktar",
"Mozaik",
"Do not consider level(s) any further",
"Mavi",
"Etkin",
"Kalın",
"Zaman Çizelgesinde anahtar kareleri görüntüleyin.\r\n      Bu da anahtar karelerin düzenlenmesine olanak tanır.",
"Temel",
"Turkuaz",
"Zaman kodu",
"Izgara göster"});
      }
      /// <summary>
      /// Russian table for "ru" with any country. Entries are matched to properties by position
      /// only, so a string out of place here would shift every later Russian label.
      /// </summary>
      private static string[] CreateTextArray_ru() {
        return (new string[]{"Показать все объекты",
"Добавить в группу",
"Начать",
"Настройки кодировщика мультимедиа",
"Создать командный проект",
"Отмена",
"Желтый",
"Устройство ввода",
"Твердые объекты",
"Просмотр сравнения",
"Нулевая глубина на",
"Слой",
"Разгруппировать",
"Отображается готовое видео с эффектами.",
"Курсор временной шкалы должен находиться в пределах временной области объекта.",
"Хронология",
"Ok",
"Показать сплошные слои",
"Все объекты отображаются независимо от выбора.",
"Эффект подъема",
"Связан с объектом редактирования",
"Распределите эту папку среди участников команды",
"Размер блока",
"Для отслеживания объектов переместите курсор таймлайна\r\n      =\r\n      Используйте клавиши клавиатуры:\r\n      - Клавиша \"B\" на один кадр назад\r\n      - Клавиша \"N\" до следующего кадра\r\n      - или клавиши на цифровой клавиатуре \"4\" и \"6\"\r\n      - Вращение и масштабирование с помощью клавиш курсора\r\n\r\n      Или используйте внешние (аппаратные) устройства, такие как \"Педали\"\r\n      (Настоятельно рекомендуется для наилучшего возможного рабочего процесса!)",
"Режим редактирования",
"Просмотр исходного видео",
"Метки задач",
"Включить похожие критерии",
"Ключевые кадры",
"Показать проблемы заполнения",
"Информация",
"Только выбранные объекты видны и их можно редактировать.",
"Достигнуто максимальное количество дорожек. Для редактирования нескольких дорожек требуется расширенная лицензия.",
"Файлы проекта",
"Устанавливает глубину объекта без изменения его размера.",
"Эллипс",
"Ошибка",
"Сжатый",
"Многоугольник",
"Слои ИИ",
"Селектор",
"Установить начало слоя на текущее время",
"Не выбраны редактируемые слои.",
"События",
"Не удалось подключиться к серверу.",
"Настройка",
"Защищенное означает, что видео остается неизменным под маской.\r\n      Использование:\r\n      - Таким образом, видеоэффект в определенной точке может быть легко нейтрализован.\r\n      - Определенные точки в видео могут быть защищены от изменений эффектом.",
"Режимы отображения",
"Слои",
"Клипы содержат новые слои",
"Эффект ВКЛ или ВЫКЛ",
"Рамка объекта будет отображаться.",
"Эффекты",
"Просмотр смеси",
"Пресеты",
"Сырой",
"Маска",
"Свойства",
"Автосохранение проекта",
"Выключено",
"Ошибка",
"Маджента",
"Добавить слой",
"Удалить",
"Сглаживание",
"Выходная папка медиа",
"Качество",
"Переместить вниз",
"Рамка объекта исчезает, когда указатель мыши покидает холст.",
"Показать все слои",
"Удалить выбранные слои",
"Начать",
"Краска",
"Необходимо для последующего импорта",
"Протокол Отмены",
"Правый глаз",
"Прямоугольник",
"Добавлены клипы",
"Медиабиблиотека",
"Включено:\r\n      Объект будет отображаться заполненным.\r\n\r\n      Отключено:\r\n      Объект будет отображаться с рамкой.",
"Обычный размер изображения",
"Рабочее пространство",
"Показывать только выбранные объекты",
"Пользовательский интерфейс",
"Информация",
"Создать график с ИИ",
"Размер воспроизводимого изображения",
"Красный",
"Настройки проекта",
"Символ",
"Области, которые не заполнены правильно, отображ ются в виде шахматных узоров.\r\n      Если такие области видимы, необходимо увеличить \"Соседние изображения\".\r\n\r\n      (Все методы заполнения цветом всегда будут отмечены таким образом.)",
"Анаглиф",
"Заблокировано",
"Скрыть невыделенные слои",
"Опции",
"Контур",
"Стрелка",
"Профиль камеры",
"Защищено/Исключено",
"Игнорированные клипы",
"Отображается исходное видео без эффектов.",
"Левый глаз",
"Хронологии",
"Проверьте, пожалуйста:\r\n      - Интернет и брандмауэр\r\n      - Идентификатор клиента",
"Редактировать",
"Для сферического видео требуется специальная лицензия.",
"Слой заблокирован и не может быть изменен.",
"Установить конец слоя на текущее время",
"Зеленый",
"Настроить",
"Отменить",
"Слой эффекта",
"Исключить похожие критерии",
"Видео",
"Файлы лидера команды",
"Слой защиты/исключения",
"Проект",
"Файлы для членов команды",
"Просмотр результата",
"Просмотр объектов",
"Переместить вверх",
"Файлы проекта команды были созданы.",
"Видимые элементы",
"Что нужно сделать? Возьмите режим редактирования (например, Эллипс) и наложите маску на объект. Используйте инструмент отслеживания, чтобы отследить маску объекта.\r\n      Важно: объект должен быть замаскирован на всё время обработки.",
"Файлы проектов команд были импортированы",
"Импорт медиа",
"Мозаика",
"Do not consider level(s) any further",
"Синий",
"Включено",
"Жирный",
"Просмотр кадровых ключей на временной шкале.\r\n      Это также позволяет редактирование кадровых ключей.",
"Основы",
"Голубой",
"Временной код",
"Показать сетку"});
      }
      /// <summary>
      /// Japanese table for "ja". It has the same 136 slots, and slot 46 keeps its quoted term
      /// inside escaped double quotes as part of the returned text.
      /// </summary>
      private static string[] CreateTextArray_ja() {
        return (new string[]{"すべてのオブジェクトを表示",
"グループに追加",
"開始",
"メディアエンコーダー設定",
"チームプロジェクトの作成",
"キャンセル",
"イエロー",
"入力装置",
"固体",
"比較表示",
"ゼロ深度",
"レイヤー",
"グループ解除",
"終了したエフェクト付きビデオが表示されます。",
"時間カーソルはオブジェクトの時間範囲になければなりません。",
"タイムライン",
"OK",
"ソリッドレイヤーを表示",
"選択に関係なく、すべてのオブジェクトが表示されます。",
"範囲指定変更",
"編集オブジェクトにリンク",
"チームメンバーへこのフォルダーを配布",
"ブロックサイズ",
"オブジェクトをトラッキングするには、タイムラインのカーソルを動かしてください\r\n      =\r\n      キーボードキーを使う：\r\n      - キー\"B\"で1フレーム戻る\r\n      - キー\"N\"で次のフレームへ\r\n      - またはテンキー\"4\"と\"6\"\r\n      - カーソルキーで回転とスケール\r\n\r\n      または「ペダル」などの外付け（ハードウェア）デバイス\r\n      （最良のワークフローにとてもお薦めです！）",
"編集モード",
"ソースを表示",
"ToDoマーカー",
"類似の基準を含める",
"キーフレーム",
"塗りつぶしの問題を表示",
"インフォメーション",
"選択したオブジェクトのみが表示され、編集できます。",
"最大トラック数に達しました。複数のトラックを編集するには、拡張ライセンスが必要です。",
"プロジェクト ファイル",
"オブジェクトサイズを変更せずにオブジェクト深度を変更します。",
"楕円",
"エラー",
"圧縮",
"多角形",
"AIレイヤー",
"セレクター",
"レイヤー開始を現在時間に設定する",
"編集できるレイヤーが選択されていません。",
"イベント",
"サーバーに接続できませんでした。",
"セットアップ",
"\"Protected\"とは、マスクの下でビデオが変更されないことを意味します。\r\n      使用方法：\r\n      - これにより、特定のポイントでのビデオエフェクトを簡単に無効化できます。\r\n      - エフェクトによって変更から保護することができるビデオ内の特定のポイントがあります。",
"ディスプレイモード",
"レイヤー",
"クリップに新しいレイヤーが追加されました",
"エフェクトをオンまたはオフ",
"オブジェクトフレームが表示されます。",
"効果",
"混合の表示",
"プリセット",
"未加工",
"マスク",
"プロパティ",
"プロジェクト自動保存",
"オフ",
"エラー",
"マゼンタ",
"レイヤーの追加",
"削除",
"スムース化",
"Media-Binを出力",
"品質",
"下へ移動",
"マウスのポインターがキャンバスの外に出ると、オブジェクトフレームが消えます。",
"すべてのレイヤーを表示",
"選択したレイヤーを削除",
"開始",
"ペイント",
"後でのインポートに必要",
"アンドゥプロトコル",
"右目",
"四角形",
"クリップが追加されました",
"メディアビン",
"有効化：\r\n      オブジェクトは塗りつぶされた状態で表示されます。\r\n\r\n      無効化：\r\n      オブジェクトは枠線で表示されます。",
"標準イメージサイズ",
"ワークスペース",
"選択したオブジェクトのみを表示",
"ユーザーインタフェース",
"インフォメーション",
"AIでタイムラインを作成",
"イメージサイズ再生",
"レッド",
"プロジェクト設定",
"シンボル",
"正しく塗りつぶされていないエリアは、チェッカーボードのパターンとして表示されます。\r\n      このようなエリアが表示されている場合は、「隣接画像」を増やす必要があります。\r\n\r\n      (すべてのカラー塗りつぶし方法は、常にこのようにマークされます。)",
"アナグリフ",
"ロック済み",
"選択されていないレイヤーを非表示",
"オプション",
"輪郭",
"矢印",
"カメラプロファイル",
"プロテクト済み/除外済み",
"クリップが無視されました",
"エフェクトなしのソースビデオが表示されます。",
"左目",
"タイムライン",
"確認してください：\r\n      - インターネットとファイヤーウォール\r\n      - カスタマーID",
"編集",
"球面ビデオには特別なライセンスが必要です。",
"レイヤーはロックされており、変更できません。",
"レイヤー終了を現在時間に設定する",
"グリーン",
"カスタマイズ",
"元に戻す",
"エフェクトレイヤー",
"類似の基準を除外",
"ビデオ",
"チームリーダーファイル",
"保護/除外レイヤー",
"プロジェクト",
"チームメンバーへのファイル",
"結果表示",
"オブジェクトビューア",
"上へ移動",
"チームプロジェクトファイルが作成されました。",
"可視エレメント",
"何をすればいいですか？ 編集モード（楕円など）を使用して、オブジェクトにマスクを適用します。 トラッキングツールを使用して、オブジェクトのマスクを追跡します。\r\n      重要：処理全体の間、オブジェクトにマスクを適用する必要があります。",
"チームプロジェクトがインポートされました",
"メディアをインポート",
"モザイク",
"Do not consider level(s) any further",
"ブルー",
"有効",
"太字",
"キーフレームをタイムラインに表示します。\r\n      これはキーフレームの編集も可能です。",
"基本",
"シアン",
"タイムコード",
"グリッドを表示"});
      }
      /// <summary>
      /// Portuguese table for "pt", shared by every Portuguese-speaking country code because
      /// CreateTextArray has no compound key for it.
      /// </summary>
      private static string[] CreateTextArray_pt() {
        return (new string[]{"Mostrar todos os objetos",
"Adicionar ao grupo",
"Começar",
"Configurações do codificador de mídia",
"Criar projeto de equipe",
"Cancelar",
"Amarelo",
"Dispositivo de entrada",
"Objetos sólidos",
"Comparar Vista",
"Profundidade zero em",
"Camada",
"Desagrupar",
"O vídeo finalizado com efeitos é exibido.",
"O cursor de linha do tempo deve estar dentro do intervalo de tempo do objeto.",
"Linha do tempo",
"OK",
"Mostrar camadas sólidas",
"Todos os objetos são exibidos independentemente da seleção.",
"Efeito de elevação",
"Linkado ao objeto de edição",
"Distribuir esta pasta para os membros da equipe",
"Tamanho do bloco",
"Para rastreamento de objetos, mova o cursor da linha do tempo\r\n      =\r\n      Use as teclas do teclado:\r\n      - Tecla \"B\" retrocede um quadro\r\n      - Tecla \"N\" para o próximo quadro\r\n      - ou teclas numéricas \"4\" e \"6\"\r\n      - Rotação e escala pelas teclas do cursor\r\n\r\n      Ou use dispositivos externos (hardware) como \"Pedais\"\r\n      (Altamente recomendado para o melhor fluxo de trabalho possível!)",
"Modo de edição",
"Ver origem",
"Marcadores de Tarefas a Fazer",
"Incluir critérios semelhantes",
"Quadros-chave",
"Mostrar problemas de preenchimento",
"Informação",
"Somente os objetos selecionados são visíveis e podem ser editados.",
"O número máximo de faixas foi atingido. Para editar várias faixas, é necessária uma licença estendida.",
"Ficheiros de projeto",
"Define a profundidade do objeto sem alterar o tamanho do objeto.",
"Elipse",
"Erro",
"Compactado",
"Polígono",
"Camadas de IA",
"Seletor",
"Definir início da camada para o tempo atual",
"Não há camadas editáveis selecionadas.",
"Eventos",
"Não foi possível conectar-se ao servidor.",
"Configurações",
"Protegido significa que o vídeo permanece inalterado sob a máscara.\r\n      Uso:\r\n      - Assim, um efeito de vídeo em um determinado ponto pode ser facilmente neutralizado.\r\n      - Pontos particulares no vídeo podem ser protegidos contra mudanças por um efeito.",
"Modos de exibição",
"Camadas",
"Clipes possuem novas camadas",
"Efeito LIGADO ou DESLIGADO",
"O quadro do objeto será exibido.",
"Efeitos",
"Ver mistura",
"Predefinições",
"Bruto",
"Máscara",
"Propriedades",
"Autosave de projeto",
"Desligado",
"Erro",
"Magenta",
"Adicionar Camada",
"Excluir",
"Suavização",
"Saída de Ficheiros Multimédia",
"Qualidade",
"Mover para baixo",
"Fundo  quando o cursor do mouse deixa o quadro.",
"Mostrar todas as camadas",
"Excluir camada(s) selecionada(s)",
"Começar",
"Pintar",
"Necessário para a importação posterior",
"Protocolo de Desfazer",
"Olho direito",
"Retângulo",
"Clipes adicionados",
"Biblioteca de mídia",
"Ativado:\r\n      O objeto será exibido preenchido.\r\n\r\n      Desativado:\r\n      O objeto será exibido emoldurado.",
"Tamanho normal da imagem",
"Área de trabalho",
"Mostrar somente objetos selecionados",
"Interface do usuário",
"Informação",
"Criar cronograma com a IA",
"Tamanho de imagem de reprodução",
"Vermelho",
"Configurações do Projeto",
"Símbolo",
"Áreas que não estão preenchidas corretamente são exibidas como padrões de tabuleiro de xadrez.\r\n      Se houver tais áreas visíveis, você deve aumentar as \"imagens vizinhas\".\r\n\r\n      (Todos os métodos de preenchimento de cor sempre serão marcados dessa forma.)",
"Anáglifo",
"Trancado",
"Esconder camadas não selecionadas",
"Opções",
"Contorno",
"Seta",
"Perfil da câmara",
"Protegido/Excluído",
"Clipes ignorados",
"O vídeo de origem sem efeitos é exibido.",
"Olho esquerdo",
"Linhas do tempo",
"Por favor, verifique:\r\n      - Internet e Firewall\r\n      - ID do cliente",
"Editar",
"Uma licença especial é necessária para um vídeo esférico.",
"A camada está bloqueada e não pode ser alterada.",
"Definir o fim da camada para o momento atual",
"Verde",
"Personalizar",
"Desfazer",
"Camada de efeito",
"Excluir critérios semelhantes",
"Vídeo",
"Arquivos do líder da equipe",
"Camada de proteção/exclusão",
"Projecto",
"Arquivos para membros da equipe",
"Ver Resultado",
"Visualizador de objetos",
"Mover para cima",
"Os arquivos do projeto de equipe foram criados.",
"Elementos visíveis",
"O que fazer? Pegue um modo de Edição (como Elipse) e mascara o objeto. Use a ferramenta de rastreamento para acompanhar a máscara do objeto.\r\n      Importante: o objeto deve estar mascarado durante todo o tempo de processamento.",
"Os arquivos de projeto da equipe foram importados",
"Import Media",
"Mosaico",
"Do not consider level(s) any further",
"Azul",
"Ativado",
"Negrito",
"Ver quadros-chave na linha de tempo.\r\n      Isso também permite a edição de quadros-chave.",
"Fundamentos",
"Ciano",
"Código de tempo",
"Mostrar grade"});
      }
      /// <summary>
      /// Polish table for "pl". Slot 39 here reads "Warstwy AI", and slot 85 uses "SI" in "Utwórz
      /// harmonogram z SI".
      /// </summary>
      private static string[] CreateTextArray_pl() {
        return (new string[]{"Pokaż wszystkie obiekty",
"Dodaj do grupy",
"Start",
"Ustawienia kodera multimedialnego",
"Utwórz projekt zespołu",
"Anuluj",
"Żółty",
"Urządzenie wejściowe",
"Obiekty stałe",
"Porównaj widok",
"Głębokość zerowa na",
"Warstwa",
"Rozgrupuj",
"Pokazany jest zakończony film z efektami.",
"Kursor osi czasu musi być w przedziale czasowym obiektu.",
"Sekwencja czasowa",
"OK",
"Pokaż warstwy stałe",
"Bez względu na wybór, wyświetlane są wszystkie obiekty.",
"Efekt podnoszenia",
"Połączone z obiektem edycji",
"Rozprowadź ten folder do członków zespołu",
"Rozmiar bloku",
"Do śledzenia obiektów przesuń kursor osi czasu\r\n      =\r\n      Użyj klawiszy klawiatury:\r\n      - Klawisz \"B\" cofnij jeden klatkę\r\n      - Klawisz \"N\" do następnej klatki\r\n      - lub klawisze numeryczne \"4\" i \"6\"\r\n      - Obrót i skalowanie za pomocą klawiszy kursora\r\n\r\n      Lub użyj zewnętrznych (sprzętowych) urządzeń, takich jak \"Pedals\"\r\n      (Bardzo zalecane dla najlepszego możliwego przepływu pracy!)",
"Tryb edycji",
"Zobacz źródło",
"ToDo-Znaczniki",
"Uwzględnij podobne kryteria",
"Klatki kluczowe",
"Pokaż problemy wypełniania",
"Informacje",
"Tylko wybrane obiekty są widoczne i można je edytować.",
"Osiągnięto maksymalną liczbę ścieżek. Do edycji kilku ścieżek wymagana jest rozszerzona licencja.",
"Pliki projektu",
"Ustawia głębokość obiektu bez zmiany jego rozmiaru.",
"Elipsa",
"Błąd",
"Kompaktowy",
"Wielokąt",
"Warstwy AI",
"Selektor",
"Ustaw początek warstwy na bieżący czas",
"Nie wybrano edytowalnych warstw.",
"Wydarzenia",
"Nie można połączyć się z serwerem.",
"Instalacja",
"Chronione oznacza, że wideo pozostaje niezmienione pod maską.\r\n      Użyj:\r\n      - Dzięki temu efekt wideo w określonym punkcie można łatwo zneutralizować.\r\n      - Określone punkty w wideo mogą być chronione",
"Tryby wyświetlania",
"Warstwy",
"Klipy posiadają nowe warstwy",
"Włącz lub wyłącz efekt",
"Zostanie wyświetlona ramka obiektu.",
"Efekty",
"Wyświetl mieszankę",
"Zestawy wstępne",
"Surowy",
"Maska",
"Właściwości",
"Automatyczne zapisywanie projektu",
"Wyłączone",
"Błąd",
"Magenta",
"Dodaj Warstwę",
"Usuń",
"Wygładzanie",
"Kosz mediów wyjściowych",
"Jakość",
"Przenieś w dół",
"Rama obiektu znika, gdy kursor myszy opuszcza płótno.",
"Pokaż wszystkie warstwy",
"Usuń wybrane warstwy",
"Start",
"Malować",
"Wymagane do późniejszego importu",
"Protokół Cofania",
"Prawe oko",
"Prostokąt",
"Dołączono klipy",
"Zasób multimedialny",
"Włączone:\r\n      Obiekt będzie wyświetlany wypełniony.\r\n\r\n      Wyłączone:\r\n      Obiekt będzie wyświetlany obramowany.",
"Normalny rozmiar obrazu",
"Przestrzeń robocza",
"Pokaż tylko wybrane obiekty",
"Interfejs użytkownika",
"Informacje",
"Utwórz harmonogram z SI",
"Rozmiar odtwarzanego obrazu",
"Czerwony",
"Ustawienia projektu",
"Symbole",
"Obszary, które nie są poprawnie wypełnione, są wyświetlane jako wzory szachownicy.\r\n      Jeśli są takie obszary widoczne, należy zwiększyć \"Obrazy sąsiednie\".\r\n\r\n      (Wszystkie metody wypełniania kolorami zawsze będą oznaczone w ten sposób.)",
"Anaglify",
"Zablokowany",
"Ukryj niezaznaczone warstwy",
"Opcje",
"Kontur",
"Strzałka",
"Profil kamery",
"Chronione/Wykluczone",
"Zignorowane klipy",
"Wyświetlany jest źródłowy film bez efektów.",
"Lewe oko",
"Linie czasowe",
"Proszę sprawdzić:\r\n      - Internet i Zapora\r\n      - ID klienta",
"Edycja",
"Do sferycznego filmu wymagana jest specjalna licencja.",
"Warstwa jest zablokowana i nie można jej zmienić.",
"Ustaw koniec warstwy na aktualny czas",
"Zielony",
"Dostosuj",
"Cofnij",
"Warstwa efektów",
"Wyklucz podobne kryteria",
"Video",
"Pliki lidera zespołu",
"Warstwa ochrony/wykluczenia",
"Projekt",
"Pliki dla członków zespołu",
"Zobacz wynik",
"Przeglądarka obiektów",
"Przenieś w górę",
"Utworzono pliki projektu zespołu.",
"Widoczne elementy",
"Co zrobić? Weź tryb edycji (jak Ellipse) i nałóż maskę na obiekt. Użyj narzędzia do śledzenia, aby śledzić maskę obiektu.\r\n      Ważne: obiekt musi być zmaskowany przez cały czas przetwarzania.",
"Zaimportowano pliki projektów zespołowych",
"Importuj media",
"Mozaika",
"Do not consider level(s) any further",
"Niebieski",
"Włączone",
"Pogrubienie",
"Wyświetl klatki kluczowe na osi czasu.\r\n      Umożliwia to również edycję klatek kluczowych.",
"Podstawy",
"Cyjan",
"Kod czasu",
"Pokaż siatkę"});
      }
      /// <summary>
      /// Dutch table for "nl". Multi-line slots such as 23 and 79 keep their CR-LF breaks and
      /// indentation, which callers display as they are.
      /// </summary>
      private static string[] CreateTextArray_nl() {
        return (new string[]{"Alle objecten tonen",
"Toevoegen aan groep",
"Starten",
"Coderingsinstellingen media",
"Teamproject maken",
"Afbreken",
"Geel",
"Invoerapparaat",
"Solide objecten",
"Weergave vergelijken",
"Nul diepte op",
"Laag",
"Degroeperen",
"Het afgewerkte video met effecten wordt getoond.",
"De tijdslijn-cursor moet in het objecttijdbereik zijn.",
"Tijdlijn",
"Ok",
"Weergeven als vaste lagen",
"Onafhankelijk van de selectie worden alle objecten weergegeven.",
"Effectlift",
"Gekoppeld aan bewerkingsobject",
"Verspreid deze map onder de teamleden",
"Blok grootte",
"Voor het volgen van objecten, verplaats de tijdbalk cursor\r\n      =\r\n      Gebruik toetsenbordtoetsen:\r\n      - Toets \"B\" één frame terug\r\n      - Toets \"N\" naar het volgende frame\r\n      - of numeriek toetsenblok \"4\" en \"6\" toetsen\r\n      - Rotatie en schaal door cursor toetsen\r\n\r\n      Of gebruik externe (hardware) apparaten zoals \"Pedalen\"\r\n      (Sterk aanbevolen voor de beste mogelijke workflow!)",
"Bewerkingsmodus",
"Bron weergeven",
"ToDo-markeringen",
"Neem soortgelijke criteria op",
"Keyframes",
"Toon vulproblemen",
"Informatie",
"Alleen de geselecteerde objecten zijn zichtbaar en kunnen worden bewerkt.",
"Het maximale aantal sporen is bereikt. Voor het bewerken van meerdere sporen is een uitgebreide licentie vereist.",
"Projectfiles",
"Stelt de objectdiepte in zonder de objectgrootte te wijzigen.",
"Ovaal",
"Fout",
"Gecompacteerd",
"Polygon",
"AI-lagen",
"Selector",
"Stel de start van de laag in op de huidige tijd",
"Er zijn geen bewerkbare lagen geselecteerd.",
"Evenementen",
"Kon geen verbinding maken met de server.",
"Installatie",
"Beveiligd betekent dat de video ongewijzigd blijft onder de masker.\r\n      Gebruik:\r\n      - Hierdoor kan een video-effect op een bepaald punt gemakkelijk geneutraliseerd worden.\r\n      - Bepaalde punten in de video kunnen beschermd worden tegen wijzigingen door een effect.",
"Weergavemodi",
"Lagen",
"Clips hebben nieuwe lagen",
"Effect AAN of UIT",
"Het objectframe wordt weergegeven.",
"Effecten",
"Bekijk mengsel",
"Voorinstellingen",
"Rauw",
"Masker",
"Eigenschappen",
"Project automatisch opslaan",
"Uit",
"Fout",
"Magenta",
"Laag Toevoegen",
"Wissen",
"Vervloeien",
"Uitvoer mediaopslag",
"Kwaliteit",
"Omlaag verplaatsen",
"Het objectframe verdwijnt wanneer de muiscursor het canvas verlaat.",
"Toon alle lagen",
"Geselecteerde la(a)g(en) verwijderen",
"Starten",
"Verf",
"Vereist voor de latere import",
"Terugdraaien Protocol",
"Rechteroog",
"Rechthoek",
"Clips toegevoegd",
"Mediaopslag",
"Ingeschakeld:\r\n      Het object wordt weergegeven gevuld.\r\n\r\n      Uitgeschakeld:\r\n      Het object wordt omlijnd weergegeven.",
"Normale afbeeldingsgrootte",
"Werkruimte",
"Toon alleen geselecteerde objecten",
"Gebruikersinterface",
"Informatie",
"Maak een tijdlijn met AI",
"Afbeeldingsgrootte afspelen",
"Rood",
"Projectinstellingen",
"Symbool",
"Gebieden die niet correct zijn gevuld, worden weergegeven als schaakbordpatronen.\r\n      Als er zulke gebieden zichtbaar zijn, moet u de \"Buurbestanden\" verhogen.\r\n\r\n      (Alle kleur opvulmethoden worden altijd op deze manier gemarkeerd.)",
"Anaglyph",
"Vergrendeld",
"Verberg niet-geselecteerde lagen",
"Opties",
"Omtrek",
"Pijl",
"Cameraprofiel",
"Beschermd/Uitgesloten",
"Genegeerde clips",
"Het bronvideo zonder effecten wordt getoond.",
"Linkeroog",
"Tijdlijnen",
"Controleer alstublieft:\r\n      - Internet en Firewall\r\n      - Klant-ID",
"Bewerken",
"Voor een bolvormige video is een speciale licentie vereist.",
"De laag is vergrendeld en kan niet worden gewijzigd.",
"Eindtijd van laag instellen op huidige tijd",
"Groen",
"Aanpassen",
"Ongedaan maken",
"Effectlaag",
"Sluit soortgelijke criteria uit",
"Video",
"Teamleiderbestanden",
"Beschermings-/uitsluitinglaag",
"Project",
"Bestanden voor teamleden",
"Resultaat weergeven",
"Object Viewer",
"Omhoog verplaatsen",
"De team-projectbestanden zijn aangemaakt.",
"Zichtbare elementen",
"Wat te doen? Neem een bewerkingsmodus (zoals Ellipse) en maskeer het object. Gebruik de trackingtool om de objectmasker te volgen.\r\n      Belangrijk: het object moet gedurende de hele verwerkingstijd gemaskeerd zijn.",
"Teamprojectbestanden zijn geïmporteerd",
"Media importeren",
"Mozaïek",
"Do not consider level(s) any further",
"Blauw",
"Ingeschakeld",
"Vetgedrukt",
"Bekijk keyframes in de tijdlijn.\r\n      Dit maakt ook het bewerken van keyframes mogelijk.",
"Basis",
"Cyan",
"Tijdcode",
"Toon raster"});
      }
      /// <summary>
      /// French table for any "fr" locale. Slot 16 is "Ok"; slot 110 is "Annuler", the same word
      /// slot 5 uses, yet the two stay separate slots.
      /// </summary>
      private static string[] CreateTextArray_fr() {
        return (new string[]{"Afficher tous les objets",
"Ajouter au groupe",
"Démarrer",
"Param. encodeur média",
"Créer un projet d'équipe",
"Annuler",
"Jaune",
"Périphérique d'entrée",
"Objets solides",
"Vue comparée",
"Profondeur zéro à",
"Couche",
"Dissocier",
"La vidéo finie est affichée avec ses effets.",
"Le curseur temporel doit être sur la plage de temps de l'objet.",
"Chronologie",
"Ok",
"Afficher les couches solides",
"Tous les objets sont affichés indépendamment de la sélection.",
"Affinement d'effets",
"Lien avec objet d'édition",
"Distribuer ce dossier aux membres de l'équipe",
"Taille de bloc",
"Pour le suivi des objets, déplacez le curseur de la timeline\r\n      =\r\n      Utilisez les touches du clavier :\r\n      - Clé \"B\" un cadre en arrière\r\n      - Touche \"N\" pour l'image suivante\r\n      - ou clavier numérique \"4\" et \"6\" touches\r\n      - Rotation et échelle à l'aide des touches curseur\r\n\r\n      Ou utiliser des appareils externes (matériels) tels que des \"pédales\".\r\n      (Fortement recommandé pour un flux de travail optimal !)",
"Mode d'édition",
"Vue source",
"Marqueurs de tâches à faire",
"Inclure des critères similaires",
"Images clés",
"Afficher les problèmes de remplissage",
"Information",
"Seuls les objets sélectionnés sont visibles et peuvent être modifiés.",
"Le nombre maximal de pistes a été atteint. Pour modifier plusieurs pistes, une licence étendue est requise.",
"Fichiers Projet",
"Définit la profondeur de l'objet sans changer sa taille.",
"Ellipse",
"Erreur",
"Compacté",
"Polygone",
"Couches AI",
"Sélecteur",
"Placer le début de la couche au temps en cours",
"Aucune couche modifiable n'est sélectionnée.",
"Événements",
"Connexion au serveur impossible.",
"Paramétrage",
"Protégé signifie que la vidéo reste inchangée sous le masque.\r\n      Utilisation :\r\n      - Ainsi, un effet vidéo à un moment donné peut être facilement neutralisé.\r\n      - Des points particuliers de la vidéo peuvent être protégés contre les changements par un effet.",
"Mode d'affichage",
"Couches",
"Les clips ont de nouvelles couches",
"Effet activé ou désactivé",
"Le cadre de l'objet sera affiché.",
"Effets",
"Mélange de vues",
"Prédéfinis",
"Brut",
"Masque",
"Propriétés",
"Enregistrement automatique de projet",
"Arrêt",
"Erreur",
"Magenta",
"Ajouter une couche",
"Supprimer",
"Lissage",
"Output dossier médias",
"Qualité",
"Déplacer vers le bas",
"Le cadre de l'objet disparaît lorsque le pointeur de la souris quitte le canevas.",
"Afficher toutes les couches",
"Supprimer la ou les couches sélectionnées",
"Démarrer",
"Dessiner",
"Nécessaire pour l'importation ultérieure",
"Protocole d'annulation",
"Œil droit",
"Rectangle",
"Clips ajoutés",
"Médiathèque",
"Activé :\r\n      L'objet sera affiché rempli.\r\n\r\n      Désactivé :\r\n      L'objet sera affiché encadré.",
"Taille d'image normale",
"Espace de travail",
"N'afficher que les objets sélectionnés",
"Interface utilisateur",
"Information",
"Créez une chronologie avec l'IA",
"Lire la taille de l’image",
"Rouge",
"Paramètres de projet",
"Symbole",
"Les zones qui ne sont pas correctement remplies sont affichées sous forme de motifs en damier.\r\n      S'il y a de telles zones visibles, vous devez augmenter le nombre d'\"images voisines\".\r\n\r\n      (Toutes les méthodes de remplissage de couleur seront toujours marquées de cette façon.)",
"Anaglyphe",
"Verrouillé",
"Masquer les couches non sélectionnées",
"Options",
"Contour",
"Flèche",
"Profil de la caméra",
"Protégé/Exclu",
"Clips ignorés",
"La vidéo source est affichée sans effets.",
"Œil gauche",
"Chronologies",
"Veuillez vérifier :\r\n      - Internet et pare-feu\r\n      - ID client",
"Editer",
"Une licence spéciale est requise pour une vidéo sphérique.",
"La couche est verrouillée et ne peut pas être modifiée.",
"Placer la fin de la couche au temps en cours",
"Vert",
"Personnaliser",
"Annuler",
"Couche d'effets",
"Exclure des critères similaires",
"Vidéo",
"Fichiers du chef d'équipe",
"Couche de protection/d'exclusion",
"Projet",
"Fichiers pour les membres de l'équipe",
"Vue résultat",
"Visualiseur d'objets",
"Déplacer vers le haut",
"Les fichiers du projet d'équipe ont été créés.",
"Eléments visibles",
"Que faire ? Prenez un mode d'édition (comme Ellipse) et masquez l'objet. Utilisez l'outil de suivi pour suivre le masque de l'objet.\r\n      Important : L'objet doit être masqué pendant toute la durée du traitement.",
"Les fichiers du projet d'équipe ont été importés",
"Importer médias",
"Mosaïque",
"Do not consider level(s) any further",
"Bleu",
"Activé",
"Gras",
"Afficher les images clés dans la chronologie.\r\n      Cela permet également de modifier les images clés.",
"Fondamentaux",
"Cyan",
"Code temporel",
"Afficher la grille"});
      }
      /// <summary>
      /// Italian table for "it". Slot 23 moves the rotation line below a blank line, so its layout
      /// differs from English although the slot meaning is the same.
      /// </summary>
      private static string[] CreateTextArray_it() {
        return (new string[]{"Mostra tutti gli oggetti",
"Aggiungi al gruppo",
"Avvio",
"Impostazioni codificatore multimediale",
"Crea progetto di team",
"Annulla",
"Giallo",
"Dispositivo di input",
"Oggetti solidi",
"Confronta vista",
"Profondità zero a",
"Livello",
"Separa",
"Viene mostrato il video completo con gli effetti.",
"Il cursore cronologico deve essere nell’intervallo di tempo dell’oggetto.",
"Sequenza temporale",
"OK",
"Mostra livelli solidi",
"Gli oggetti sono tutti visualizzati a prescindere dalla selezione.",
"Effetto sollevamento",
"Collegato all'oggetto di modifica",
"Distribuire questa cartella ai membri del team",
"Dimensioni blocco",
"Per il tracciamento degli oggetti, sposta il cursore della timeline\r\n      =\r\n      Usa i tasti della tastiera:\r\n      - Tasto \"B\" indietro diun fotogramma\r\n      - Tasto \"N\" per il fotogramma successivo\r\n      - o tastierino numerico \"4\" e \"6\"\r\n\r\n      Rotazione e scala tramite i tasti del cursore\r\n      Oppure utilizza dispositivi esterni (hardware) come i \"Pedali\"\r\n      (Molto consigliato per un flusso di lavoro ottimale!)",
"Modifica modalità",
"Vedi origine",
"ToDo-Markers",
"Includi criteri simili",
"Fotogrammi chiave",
"Mostra problemi di riempimento",
"Informazioni",
"Solo gli oggetti selezionati sono visibili e modificabili.",
"È stato raggiunto il numero massimo di tracce. Per modificare più tracce è necessaria una licenza estesa.",
"File di progetto",
"Imposta la profondità dell'oggetto senza modificarne le dimensioni.",
"Ellisse",
"Errore",
"Compresso",
"Poligono",
"Livelli di AI",
"Selettore",
"Impostare l’inizio del livello sull’ora corrente",
"Non sono selezionati livelli modificabili.",
"Eventi",
"Impossibile connettersi al server.",
"Impostazioni",
"\"Protetto\" significa che il video rimane invariato sotto la maschera.\r\n      Utilizzo:\r\n      - In questo modo, un effetto video in un determinato punto può essere facilmente neutralizzato.\r\n      - I punti particolari nel video possono essere protetti da un effetto che impedisce le modifiche.",
"Modalità di visualizzazione",
"Livelli",
"Clip hanno nuovi livelli",
"Effetto ON o OFF",
"Viene visualizzato il fotogramma dell’oggetto.",
"Effetti",
"Visualizza mix",
"Predefiniti",
"Grezzo",
"Maschera",
"Proprietà",
"Salvataggio automatico progetto",
"Non attivo",
"Errore",
"Magenta",
"Aggiungi livello",
"Elimina",
"Sfumatura",
"Cart file multimed elab",
"Qualità",
"Sposta giù",
"Il fotogramma dell’oggetto scompare quando il puntatore del mouse si allontana dall’area di disegno.",
"Mostra tutti i livelli",
"Elimina livello(i) selezionato(i)",
"Avvio",
"Vernice",
"Necessario per l'importazione successiva",
"Protocollo Annulla",
"Occhio destro",
"Rettangolo",
"Clip aggiunti",
"Archivio multimediale",
"Abilitato:\r\n      L'oggetto verrà visualizzato riempito.\r\n\r\n      Disabilitato:\r\n      L'oggetto verrà visualizzato incorniciato.",
"Dimensioni immagine normali",
"Spazio di lavoro",
"Mostra solo gli oggetti selezionati",
"Interfaccia utente",
"Informazioni",
"Crea una timeline con l'IA",
"Dimensioni immagine di riproduzione",
"Rosso",
"Impostazioni progetto",
"Simbolo",
"Le aree che non sono riempite correttamente vengono visualizzate come schemi a scacchiera.\r\n      Se ci sono tali aree visibili, dovresti aumentare le \"immagini vicine\".\r\n\r\n      (Tutti i metodi di riempimento a colori saranno sempre contrassegnati in questo modo.)",
"Anaglifo",
"Bloccato",
"Nascondi livelli non selezionati",
"Opzioni",
"Contorno",
"Freccia",
"Profilo della videocamera",
"Protetto/Escluso",
"Clip ignorati",
"Viene mostrato il video completo senza effetti.",
"Occhio sinistro",
"Sequenze temporali",
"Si prega di controllare:\r\n      - Internet e Firewall\r\n      - ID del cliente",
"Modifica",
"È necessaria una licenza speciale per un video sferico.",
"Il livello è bloccato e non può essere modificato.",
"Impostare la fine del livello sull’ora corrente",
"Verde",
"Personalizza",
"Annulla",
"Livello effetto",
"Escludi criteri simili",
"Video",
"File leader del team",
"Livello protezione/esclusione",
"Progetto",
"File per membri del team",
"Vedi il risultato",
"Visualizzatore oggetti",
"Sposta su",
"I file del Progetto Team sono stati creati.",
"Elementi visibili",
"Cosa fare? Prendi una modalità Modifica (come Ellisse) e maschera l'oggetto. Usa lo strumento di tracciamento per seguire la maschera dell'oggetto.\r\n      Importante: l'oggetto deve essere mascherato per tutto il tempo di elaborazione.",
"I file del Progetto Team sono stati importati",
"Importa file multimed.",
"Mosaico",
"Do not consider level(s) any further",
"Blu",
"Abilitato",
"Grassetto",
"Visualizza fotogrammi chiave nella timeline.\r\n      In questo modo è possibile anche l'editing dei fotogrammi chiave.",
"Fondamenti",
"Ciano",
"Codice tempo",
"Mostra griglia"});
      }
      /// <summary>
      /// Spanish table for "es" with any country code, for example "esAR" or "esES".
      /// </summary>
      private static string[] CreateTextArray_es() {
        return (new string[]{"Mostrar todos los objetos",
"Añadir al grupo",
"Iniciar",
"Configuración Media Encoder",
"Crear proyecto de equipo",
"Cancelar",
"Amarillo",
"Dispositivo de entrada",
"Objetos sólidos",
"Vista de comparación",
"Profundidad cero a",
"Capa",
"Desagrupar",
"Se muestra el vídeo terminado con efectos.",
"El cursor de tiempo de be estar en el intervalo de tiempo del objeto.",
"Línea de tiempo",
"Ok",
"Mostrar capas sólidas",
"Se muestran todos los objetos, independientemente de la selección.",
"Aumento de efecto",
"Vinculado con objeto de edición",
"Distribuir esta carpeta a los miembros del equipo",
"Tamaño de bloque",
"Para el seguimiento de objetos, mueva el cursor de la línea de tiempo\r\n      =\r\n      Usa las teclas del teclado:\r\n      - Tecla \"B\" retrocede un cuadro\r\n      - Tecla \"N\" para el siguiente cuadro\r\n      - o las teclas numéricas \"4\" y \"6\"\r\n      - Rotación y escala con las teclas del cursor\r\n\r\n      O use dispositivos externos (hardware) como \"Pedales\"\r\n      (¡Muy recomendado para un flujo de trabajo óptimo!)",
"Editar modo",
"Ver fuente",
"Marcadores de tareas pendientes",
"Incluir criterios similares",
"Fotogramas clave",
"Mostrar problemas de relleno",
"Información",
"Solo están visibles y pueden editarse los objetos seleccionados.",
"Se alcanzó el número máximo de pistas. Para editar varias pistas se requiere una licencia extendida.",
"Ficheros del proyecto",
"Establece la profundidad del objeto sin cambiar el tamaño del objeto.",
"Elipse",
"Error",
"Compacto",
"Polígono",
"Capas de IA",
"Selector",
"Ajustar inicio de la capa al tiempo actual",
"No se han seleccionado capas editables.",
"Eventos",
"No se pudo conectar al servidor.",
"Configuración",
"Protegido significa que el vídeo permanece sin cambios bajo la máscara.\r\n      Uso:\r\n      - De esta forma, un efecto de vídeo en un punto determinado puede ser neutralizado fácilmente.\r\n      - Los puntos particulares en el video pueden ser protegidos de los cambios por un efecto.",
"Modos de visualización",
"Capas",
"Los clips tienen nuevas capas",
"Efecto ACTIVADO o DESACTIVADO",
"Se mostrará el fotograma del objeto.",
"Efectos",
"Ver mezcla",
"Preajustes",
"Crudo",
"Máscara",
"Propiedades",
"Autoguardado de proyecto",
"Desactivado",
"Error",
"Magenta",
"Añadir capa",
"Borrar",
"Smoothing",
"Carpeta de salida",
"Calidad",
"Mover abajo",
"El marco del objeto desaparece cuando el puntero del ratón sale del lienzo.",
"Mostrar todas las capas",
"Eliminar capa(s) seleccionada(s)",
"Iniciar",
"Pintura",
"Necesario para la importación posterior",
"Protocolo de deshacer",
"Ojo derecho",
"Rectángulo",
"Clips añadidos",
"Biblioteca",
"Habilitado:\r\n      El objeto se mostrará lleno.\r\n\r\n      Deshabilitado:\r\n      El objeto se mostrará enmarcado.",
"Tamaño de imagen normal",
"Espacio de trabajo",
"Mostrar solo los objetos seleccionados",
"Interfaz del usuario",
"Información",
"Crea una línea de tiempo con la IA",
"Tamaño de imagen de reproducción",
"Rojo",
"Configuración del proyecto",
"Símbolo",
"Las áreas que no están correctamente rellenadas se muestran como patrones de ajedrez.\r\n      Si hay áreas visibles de este tipo, deberías aumentar las \"imágenes vecinas\".\r\n\r\n      (Todos los métodos de relleno de color siempre se marcarán de esta manera).",
"Anaglifo",
"Bloqueado",
"Ocultar capas no seleccionadas",
"Opciones",
"Contorno",
"Flecha",
"Perfil de cámara",
"Protegido/Excluido",
"Clips omitidos",
"Se muestra el vídeo de origen sin efectos.",
"Ojo izquierdo",
"Líneas de tiempo",
"Por favor, comprueba:\r\n      - Internet y Firewall\r\n      - ID de cliente",
"Editar",
"Se requiere una licencia especial para un vídeo esférico.",
"La capa está bloqueada y no se puede cambiar.",
"Ajustar fin de la capa al tiempo actual",
"Verde",
"Personalizar",
"Deshacer",
"Capa de efecto",
"Excluir criterios similares",
"Vídeo",
"Archivos del líder del equipo",
"Capa de protección/exclusión",
"Proyecto",
"Archivos para miembros del equipo",
"Visualizar resultado",
"Visor de objetos",
"Mover arriba",
"Se han creado los archivos del proyecto de equipo.",
"Elementos visibles",
"¿Qué hay que hacer? Toma un modo de edición (como Elipse) y enmascara el objeto. Usa la herramienta de seguimiento para seguir la máscara del objeto.\r\n      Importante: el objeto debe estar enmascarado durante todo el tiempo de procesamiento.",
"Se han importado los archivos del proyecto de equipo",
"Importar archivo",
"Mosaico",
"Do not consider level(s) any further",
"Azul",
"Activado",
"Negrita",
"Ver fotogramas clave en la línea de tiempo.\r\n      Ello también permite la edición de fotogramas clave.",
"Fundamentos",
"Cian",
"Código de tiempo",
"Mostrar cuadrícula"});
      }
      /// <summary>
      /// Swedish table for "sv". Like English, its multi-line entries separate some sections with
      /// single breaks where other tables use a blank line.
      /// </summary>
      private static string[] CreateTextArray_sv() {
        return (new string[]{"Visa alla objekt",
"Lägg till i grupp",
"Starta",
"Inställningar för mediekodning",
"Skapa teamprojekt",
"Avbryt",
"Gul",
"Inmatningsenhet",
"Solida objekt",
"Jämför vy",
"Noll djup vid",
"Lager",
"Avgruppera",
"Den färdiga videon med effekter visas.",
"Tidslinjemarkören måste vara inom objektets tidsintervall.",
"Tidslinje",
"OK",
"Visa fyllda lager",
"Oberoende av urval visas alla objekt.",
"Effekthöjning",
"Länkad med redigeringsobjekt",
"Distribuera den här mappen till teammedlemmarna",
"Blockstorlek",
"För att spåra ett objekt, flytta tidslinjens markör\r\n      =\r\n      Använd tangentbordets tangenter:\r\n      - Tangent \"B\" ett steg bakåt\r\n      - Tangent \"N\" till nästa steg\r\n      - eller numeriska tangentbordets \"4\" och \"6\" tangenter\r\n      - Rotation och skalning med piltangenterna\r\n      Eller använd externa (hårdvaru)enheter som \"Pedals\"\r\n      (Rekommenderas starkt för bästa arbetsflöde!)",
"Redigeringsläge",
"Visa källa",
"Att göra-markeringar",
"Inkludera liknande kriterier",
"Nyckelbilder",
"Visa fyllningsproblem",
"Information",
"Endast de valda objekten är synliga och kan redigeras.",
"Det maximala antalet spår nåddes. För att redigera flera spår krävs ett utökat tillstånd.",
"Projektfiler",
"Ställer in objektdjupet utan att ändra objektstorleken.",
"Ellips",
"Fel",
"Kompakt",
"Polygon",
"AI-lager",
"Väljare",
"Ange starttid för lagret till aktuell tid",
"Inga redigerbara lager är markerade.",
"Händelser",
"Kunde inte ansluta till servern.",
"Installera",
"Skyddat innebär att videon förblir oförändrad under masken.\r\n      Användning:\r\n      - På så sätt kan en videoeffekt på en given punkt enkelt neutraliseras.\r\n      - Särskilda punkter i videon kan skyddas från förändringar av en effekt.",
"Visningslägen",
"Lager",
"Klipp har nya lager",
"Effekt PÅ eller AV",
"Objektramen kommer att visas.",
"Effekter",
"Visa blandning",
"Förinställningar",
"Obehandlad",
"Mask",
"Egenskaper",
"Projekt autosparning",
"Av",
"Fel",
"Magenta",
"Lägg till lager",
"Radera",
"Slätning",
"Utmatningsmediabehållare",
"Kvalitet",
"Flytta ner",
"Objektramen försvinner när muspekaren lämnar arbetsytan.",
"Visa alla lager",
"Ta bort markerade lager",
"Starta",
"Måla",
"Obligatorisk för senare import",
"Ångra protokoll",
"Höger öga",
"Rektangel",
"Klipp tillagda",
"Mediakorg",
"Aktiverad:\r\n      Objektet visas fyllt.\r\n\r\n      Inaktiverad:\r\n      Objektet visas ramat.",
"Normal bildstorlek",
"Arbetsutrymme",
"Visa endast valda objekt",
"Användargränssnitt",
"Information",
"Skapa tidslinje med AI",
"Visningsbildstorlek",
"Röd",
"Projektinställningar",
"Symbol",
"Områden som inte är korrekt ifyllda visas som schackbrädemönster.\r\n      Om sådana områden är synliga bör du öka \"Grannbilder\".\r\n      (Alla färgfyllningsmetoder markeras alltid på detta sätt.)",
"Anaglyf",
"Låst",
"Dölj omarkerade lager",
"Alternativ",
"Kontur",
"Pil",
"Kameraprofil",
"Skyddad/utesluten",
"Klipp ignorerade",
"Den ursprungliga videon utan effekter visas.",
"Vänster öga",
"Tidslinjer",
"Var god kontrollera:\r\n      - Internet och brandvägg\r\n      - Kund-ID",
"Redigera",
"Ett speciellt tillstånd krävs för en sfärisk video.",
"Lagret är låst och kan inte ändras.",
"Ange sluttid för lagret till aktuell tid",
"Grön",
"Anpassa",
"Ångra",
"Effektlager",
"Uteslut liknande kriterier",
"Video",
"Teamledarfiler",
"Skydd/Uteslut lager",
"Projekt",
"Filer för teammedlemmar",
"Visa resultat",
"Objektvisare",
"Flytta upp",
"Team-projektfilerna har skapats.",
"Synliga element",
"Vad ska göras? Ta en redigeringsläge (som ellips) och maska objektet. Använd spårningsverktyget för att spåra objektsmasken.\r\n      Viktigt: Objektet måste vara maskerat under hela bearbetningstiden.",
"Teamprojektfiler importerades",
"Importera media",
"Mosaik",
"Do not consider level(s) any further",
"Blå",
"Aktiverad",
"Fet",
"Visa nyckelbilder i tidslinjen.\r\n      Detta gör det också möjligt att redigera nyckelbilder.",
"Grundläggande",
"Cyan",
"Tidskod",
"Visa rutnät"});
      }
      /// <summary>
      /// Norwegian table, returned for the three language codes "no", "nn" and "nb".
      /// </summary>
      private static string[] CreateTextArray_no() {
        return (new string[]{"Vis alle objekter",
"Legg til i gruppe",
"Start",
"Mediekoderinnstillinger",
"Opprett teamprosjekt",
"Avbryt",
"Gul",
"Inndataenhet",
"Solide objekter",
"Sammenlign visning",
"Null dybde ved",
"Lag",
"Opphev gruppe",
"Det ferdige videoen med effekter vises.",
"Tidslinjemarkøren må være innenfor objektets tidsområde.",
"Tidslinje",
"OK",
"Vis fylte lag",
"Uavhengig av valget vises alle objekter.",
"Effektjustering",
"Koblet til redigeringsobjektet",
"Distribuer denne mappen til teammedlemmene",
"Blokkstørrelse",
"For å spore et objekt, flytt tidslinjekursoren\r\n      =\r\n      Bruk tastaturets taster:\r\n      - Tast \"B\" ett bilde tilbake\r\n      - Tast \"N\" til neste bilde\r\n      - eller numerisk tastatur \"4\" og \"6\" taster\r\n      - Rotasjon og skalering med piltastene\r\n      Eller bruk eksterne (maskinvare) enheter som \"Pedaler\"\r\n      (Sterkt anbefalt for best mulig arbeidsflyt!)",
"Redigeringsmodus",
"Vis kilde",
"Gjøremålsmarkører",
"Inkluder lignende kriterier",
"Nøkkelbilder",
"Vis fyllingsproblemer",
"Informasjon",
"Kun de valgte objekter er synlige og kan redigeres.",
"Maksimalt antall spor ble nådd. For å redigere flere spor kreves en utvidet lisens.",
"Prosjektfiler",
"Setter objektets dybde uten å endre objektets størrelse.",
"Ellipse",
"Feil",
"Kompakt",
"Polygon",
"AI-lag",
"Velger",
"Angi starttid for laget til gjeldende tid",
"Ingen redigerbare lag er valgt.",
"Hendelser",
"Kunne ikke koble til serveren.",
"Oppsett",
"Beskyttet betyr at videoen forblir uendret under masken.\r\n      Bruk:\r\n      - Dermed kan en videoeffekt på et gitt punkt enkelt nøytraliseres.\r\n      - Bestemte punkter i videoen kan beskyttes mot endringer av en effekt.",
"Visningsmoduser",
"Lag",
"Klipp har nye lag",
"Effekt PÅ eller AV",
"Objektrammen vil bli vist.",
"Effekter",
"Vis blanding",
"Forhåndsinnstillinger",
"Ubehandlet",
"Mask",
"Egenskaper",
"Prosjekt autosave",
"Av",
"Feil",
"Magenta",
"Legg til lag",
"Slett",
"Glatting",
"Mediakurv",
"Kvalitet",
"Flytt ned",
"Objektrammen forsvinner når musepekeren forlater lerretet.",
"Vis alle lag",
"Slett valgte lag",
"Start",
"Maling",
"Krevd for senere import",
"Angre protokoll",
"Høyre øye",
"Rektangel",
"Klipp lagt til",
"Mediabeholder",
"Aktivert:\r\n      Objektet vises fylt.\r\n\r\n      Deaktivert:\r\n      Objektet vises rammet.",
"Normal bildestørrelse",
"Arbeidsområde",
"Vis kun valgte objekter",
"Brukergrensesnitt",
"Informasjon",
"Lag tidslinje med AI",
"Størrelse på avspillingsbilde",
"Rød",
"Prosjektinnstillinger",
"Symbol",
"Områder som ikke er fylt riktig, vises som rutemønstre.\r\n      Hvis det er slike områder synlige, bør du øke \"Nabobildefiler\".\r\n      (Alle metoder for fargefylling vil alltid bli markert på denne måten.)",
"Anaglyf",
"Låst",
"Skjul ikke-valgte lag",
"Alternativer",
"Kontur",
"Pil",
"Kameraprofil",
"Beskyttet/utelatt",
"Klipp ignorert",
"Kildevideoen uten effekter vises.",
"Venstre øye",
"Tidslinjer",
"Vennligst sjekk:\r\n      - Internett og brannmur\r\n      - Kundenummer",
"Rediger",
"En spesiell lisens kreves for en sfærisk video.",
"Laget er låst og kan ikke endres.",
"Angi sluttid for laget til gjeldende tid",
"Grønn",
"Tilpass",
"Angre",
"Effektlag",
"Utelukk lignende kriterier",
"Video",
"Teamlederfiler",
"Beskyttelse/Utelatelseslag",
"Prosjekt",
"Filer for teammedlemmer",
"Vis resultat",
"Objektvisning",
"Flytt opp",
"Teamprosjektfilene ble opprettet.",
"Synlige elementer",
"Hva skal gjøres? Ta en redigeringsmodus (som ellipse) og masker objektet. Bruk sporingsverktøyet til å spore objektmasken.\r\n      Viktig: Objektet må være maskert i hele prosesseringstiden.",
"Teamprosjektfiler ble importert",
"Importer medier",
"Mosaikk",
"Do not consider level(s) any further",
"Blå",
"Aktivert",
"Fet",
"Vis nøkkelbilder i tidslinjen.\r\n      Dette gjør det også mulig å redigere nøkkelbilder.",
"Grunnleggende",
"Cyan",
"Tidskode",
"Vis rutenett"});
      }
      /// <summary>
      /// Danish table for "da" with any country. It uses the same slot order, so slot 16 "OK" feeds
      /// the OK property.
      /// </summary>
      private static string[] CreateTextArray_da() {
        return (new string[]{"Vis alle objekter",
"Tilføj til gruppe",
"Start",
"Mediekodning indstillinger",
"Opret teamprojekt",
"Annuller",
"Gul",
"Inputenhed",
"Solide objekter",
"Sammenlign visning",
"Nul dybde ved",
"Lag",
"Ophæv gruppe",
"Den færdige video med effekter vises.",
"Tidslinje-markøren skal være inden for objektets tidsområde.",
"Tidslinje",
"OK",
"Vis fyldte lag",
"Uanset valget vises alle objekter.",
"Effekt hævning/sænkning",
"Linket til redigeringsobjekt",
"Distribuer denne mappe til holdmedlemmerne",
"Blokstørrelse",
"For at spore et objekt, flyt tidslinjemarkøren\r\n      =\r\n      Brug tastaturets taster:\r\n      - Tast \"B\" et billede tilbage\r\n      - Tast \"N\" til næste billede\r\n      - eller numeriske tastatur \"4\" og \"6\" taster\r\n      - Rotation og skalering ved hjælp af piletasterne\r\n      Eller brug eksterne (hardware) enheder som \"Pedaler\"\r\n      (Stærkt anbefalet for bedst muligt arbejdsgang!)",
"Rediger tilstand",
"Vis kilde",
"Att gøre-markeringer",
"Inkluder lignende kriterier",
"Nøgleframes",
"Vis udfyldningsproblemer",
"Information",
"Kun de valgte objekter er synlige og kan redigeres.",
"Det maksimale antal spor blev nået. For at redigere flere spor kræves en udvidet licens.",
"Projektfiler",
"Sætter objektets dybde uden at ændre objektets størrelse.",
"Ellipse",
"Fejl",
"Kompakt",
"Polygon",
"AI-lag",
"Vælger",
"Indstil lagets start til nuværende tid",
"Ingen redigerbare lag er valgt.",
"Begivenheder",
"Kunne ikke oprette forbindelse til serveren.",
"Opsætning",
"Beskyttet betyder, at videoen forbliver uændret under masken.\r\n      Brug:\r\n      - Dermed kan en videoeffekt på et givet punkt nemt neutraliseres.\r\n      - Bestemte punkter i videoen kan beskyttes mod ændringer ved hjælp af en effekt.",
"Visningstilstande",
"Lag",
"Klip har nye lag",
"Effekt TIL eller FRA",
"Rammen om objektet vil blive vist.",
"Effekter",
"Vis blanding",
"Forudindstillinger",
"Rå",
"Mask",
"Egenskaber",
"Projekt autosave",
"Slukket",
"Fejl",
"Magenta",
"Tilføj lag",
"Slet",
"Udjævning",
"Udgangsmediabakke",
"Kvalitet",
"Flyt ned",
"Objektrammen forsvinder, når musemarkøren forlader lærredet.",
"Vis alle lag",
"Slet valgte lag",
"Start",
"Maling",
"Påkrævet til senere import",
"Fortryd protokol",
"Højre øje",
"Rektangel",
"Klip tilføjet",
"Mediearkiv",
"Aktiveret:\r\n      Objektet vises fyldt.\r\n\r\n      Deaktiveret:\r\n      Objektet vises rammet.",
"Normal billedstørrelse",
"Arbejdsområde",
"Vis kun valgte objekter",
"Brugergrænseflade",
"Information",
"Opret tidslinje med AI",
"Afspilningsbilledets størrelse",
"Rød",
"Projektindstillinger",
"Symbol",
"Områder, der ikke er korrekt fyldt, vises som skakternet mønstre.\r\n      Hvis der er sådanne områder synlige, bør du øge \"Nabo-billeder\".\r\n      (Alle farvefyldningsmetoder vil altid være markeret på denne måde.)",
"Anaglyf",
"Låst",
"Skjul ikke-valgte lag",
"Indstillinger",
"Kontur",
"Pil",
"Kameraprofil",
"Beskyttet/ekskluderet",
"Klip blev ignoreret",
"Kildevideoen uden effekter vises.",
"Venstre øje",
"Tidslinjer",
"Kontroller venligst:\r\n      - Internet og firewall\r\n      - Kundenummer",
"Rediger",
"Der kræves en særlig licens til en sfærisk video.",
"Laget er låst og kan ikke ændres.",
"Indstil lagets slut til nuværende tid",
"Grøn",
"Tilpas",
"Fortryd",
"Effektlag",
"Udeluk lignende kriterier",
"Video",
"Teamlederfiler",
"Beskyttelse/Udelad lag",
"Projekt",
"Filer til holdmedlemmer",
"Vis resultat",
"Objektviser",
"Flyt op",
"Team-projektfilerne blev oprettet.",
"Synlige elementer",
"Hvad skal der gøres? Tag en redigeringsfunktion (som ellips) og masker objektet. Brug sporingværktøjet til at spore objektmasken.\r\n      Vigtigt: Objektet skal være maskeret i hele behandlingstiden.",
"Holdprojektfiler blev importeret",
"Importer medier",
"Mosaik",
"Do not consider level(s) any further",
"Blå",
"Aktiveret",
"Fed",
"Vis nøgleframes i tidslinjen.\r\n      Dette giver også mulighed for redigering af nøgleframes.",
"Grundlæggende",
"Cyan",
"Tidkode",
"Vis gitter"});
      }
      /// <summary>
      /// Finnish table for "fi", the last language table; its 136 entries follow the shared slot
      /// order.
      /// </summary>
      private static string[] CreateTextArray_fi() {
        return (new string[]{"Näytä kaikki objektit",
"Lisää ryhmään",
"Aloita",
"Mediasovelluksen asetukset",
"Luo tiimiprojekti",
"Peruuta",
"Keltainen",
"Syöttölaite",
"Täytetyt objektit",
"Vertaa näkymää",
"Nollasyvyys kohteessa",
"Kerroksia",
"Pura ryhmä",
"Valmis video näytetään efekteillä.",
"Aikajanamerkin on oltava objektin aikavälillä.",
"Aikajana",
"OK",
"Näytä täytetyt tasot",
"Valinnasta riippumatta kaikki objektit näytetään.",
"Tehosteen säätö",
"Linkitetty muokkausobjektiin",
"Jaa tämä kansio tiimijäsenille",
"Lohkon koko",
"Jäljitä kohde ajajan palkkia siirtämällä\r\n      =\r\n      Käytä näppäimistön näppäimiä:\r\n      - Nappi \"B\" yksi kuva taaksepäin\r\n      - Nappi \"N\" seuraavaan kuvaan\r\n      - tai numeronäppäimistön \"4\" ja \"6\" näppäimiä\r\n      - Kiertäminen ja skaalaus nuolinäppäimillä\r\n      Tai käytä ulkoisia (laitteisto) laitteita, kuten \"Polkimia\"\r\n      (Erittäin suositeltavaa parhaan mahdollisen työnkulun saavuttamiseksi!)",
"Muokkaustila",
"Näytä lähde",
"Tehtävämerkinnät",
"Sisällytä samankaltaiset kriteerit",
"Avainkuvat",
"Näytä täyttöongelmat",
"Tiedot",
"Vain valitut objektit ovat näkyvissä ja niitä voidaan muokata.",
"Enimmäismäärä raitoja saavutettiin. Useiden raitojen muokkaamiseen tarvitaan laajennettu lisenssi.",
"Projektin tiedostot",
"Asettaa objektin syvyyden muuttamatta objektin kokoa.",
"Ellipsi",
"Virhe",
"Kompakti",
"Polygoni",
"AI-tasot",
"Valitsin",
"Aseta kerroksen aloitusaika nykyiseen aikaan",
"Ei valittuja muokattavia tasoja.",
"Tapahtumat",
"Yhteyttä palvelimeen ei voitu muodostaa.",
"Asetus",
"Suojattu tarkoittaa, että video pysyy muuttumattomana maskin alla.\r\n      Käyttö:\r\n      - Tällä tavoin videotehoste tietyssä kohdassa voidaan helposti neutraloida.\r\n      - Tietyt kohdat videossa voidaan suojata tehon vaikutuksilta.",
"Näyttötilat",
"Kerrokset",
"Leikkeillä on uusia kerroksia",
"Tehoste PÄÄLLÄ tai POIS",
"Objektin kehys näytetään.",
"Tehosteet",
"Näytä sekoitus",
"Esiasetukset",
"Raaka",
"Maski",
"Ominaisuudet",
"Projektin automaattinen tallennus",
"Pois päältä",
"Virhe",
"Punainen",
"Lisää taso",
"Poista",
"Tasaisuus",
"Mediatynnyri",
"Laatu",
"Siirrä alas",
"Objektin kehys katoaa, kun hiiren osoitin poistuu kankaalta.",
"Näytä kaikki tasot",
"Poista valitut tasot",
"Aloita",
"Maalaus",
"Vaaditaan myöhempää tuontia varten",
"Peruuta protokolla",
"Oikea silmä",
"Suorakaide",
"Leikkeet lisätty",
"Mediakori",
"Aktivoitu:\r\n      Kohde näkyy täytettynä.\r\n\r\n      Pois käytöstä:\r\n      Kohde näkyy kehyksenä.",
"Tavallisen kuvan koko",
"Työtila",
"Näytä vain valitut objektit",
"Käyttöliittymä",
"Tiedot",
"Luo aikajana tekoälyllä",
"Toiston kuvan koko",
"Punainen",
"Projektiasetukset",
"Symboli",
"Alueet, jotka eivät ole täytetty oikein, näkyvät shakkilautakuvioina.\r\n      Jos tällaisia alueita on näkyvissä, sinun pitäisi lisätä \"Naapuri kuvat\".\r\n      (Kaikki värin täyttömenetelmät merkitään aina tällä tavalla.)",
"Anaglyfi",
"Lukittu",
"Piilota valitsemattomat tasot",
"Asetukset",
"Ääriviiva",
"Nuoli",
"Kameraprofiili",
"Suojattu/poissuljettu",
"Leikkeet jätetty huomiotta",
"Lähdevideo ilman efektejä näytetään.",
"Vasen silmä",
"Aikajanat",
"Tarkista seuraavat:\r\n      - Internet-yhteys ja palomuuri\r\n      - Asiakastunnus",
"Muokkaa",
"Pallonmuotoista videota varten tarvitaan erityinen lisenssi.",
"Kerrostaa on lukittu eikä sitä voi muuttaa.",
"Aseta kerroksen loppu nykyiseen aikaan",
"Vihreä",
"Mukauta",
"Peruuta",
"Tehtäväkerros",
"Sulje samankaltaiset kriteerit pois",
"Video",
"Tiiminvetäjätiedostot",
"Suojaus/Sulkukerros",
"Projekti",
"Tiedostot tiimijäsenille",
"Näytä tulos",
"Objektin katseluohjelma",
"Siirrä ylös",
"Tiimiprojektin tiedostot on luotu.",
"Näkyvät elementit",
"Mitä tehdä? Ota muokkaustila (kuten ellipsi) ja maskaa objekti. Käytä seurantatyökalua objektin maskaamiseen.\r\n      Tärkeää: Objektin on oltava maskattuna koko käsittelyajan.",
"Tiimiprojektin tiedostot on tuotu",
"Tuo media",
"Mosaiikki",
"Do not consider level(s) any further",
"Sininen",
"Käytössä",
"Lihavoitu",
"Näytä avainkuvat aikajanalla.\r\n      Tämä mahdollistaa myös avainkuvien muokkaamisen.",
"Perusteet",
"Syaani",
"Aikakoodi",
"Näytä ruudukko"});
      }
      /// <summary>
      /// Placeholder table for an empty locale key. Slot i holds "?i?", so the UI shows which index
      /// each label reads. For example, the OK text becomes "?16?" and the last slot "?135?".
      /// </summary>
      private static string[] CreateTextArray_NULL() {
        // The size 136 must match the entry count of the other tables. A smaller array would make
        // the properties for the highest indexes throw IndexOutOfRangeException.
        string[] textArray_NULL = new string[136];
        for (int i = 0; i < 136; i++) {
          // string.Format puts the index between question marks; i = 7 gives "?7?".
          textArray_NULL[i] = string.Format("?{0}?", i);
        }
        return textArray_NULL;
      }

        /// <summary>
        /// Lazy accessor shared by all public properties. The first read runs the locale lookup,
        /// and later reads return the cached array. The locale is therefore read at the first text
        /// request, not when the class loads.
        /// </summary>
        private static string[] TextArray {
            get {
                // Each CreateTextArray branch returns a newly built array and none returns null.
                // After the first call the field stays set, and the lookup does not run again.
                if (mTextArray == null)
                    mTextArray = CreateTextArray();

                return mTextArray;
            }
        }



            /// <summary>
            /// Slot 0: English "Show all objects", German "Alle Objekte anzeigen"; "?0?" with the
            /// placeholder table.
            /// </summary>
            public static string Button_ShowAllObjects_A8D508016C984919B765B82B67EB4D3E {
                // DebuggerStepThrough tells the debugger to step over this getter's own code
                // rather than into it. Each property getter in the class carries the same
                // attribute.
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    // The first read of any property starts the locale lookup through TextArray.
                    // Index 0 is the first string in every table.
                    return TextArray[0];
                }
            }
            /// <summary>
            /// Slot 1: English "Add to group", German "Zur Gruppe hinzufügen".
            /// </summary>
            public static string Standard_AddGroup_D62F0F046D77418581216878768D3A77 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[1];
                }
            }
            /// <summary>
            /// Slot 2: English "Start". Slot 71 holds the same English word but is a separate
            /// entry, so each can be translated on its own.
            /// </summary>
            public static string Ribbon_Start_32A47C07C8954B778F499E331D8CC44B {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[2];
                }
            }
            /// <summary>
            /// Slot 3: English "Media Encoder Settings", German "Media Encoder-Einstellungen".
            /// </summary>
            public static string Title_MediaEncoderSettings_192B51090F5C4DA58811D5419E02DF0B {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[3];
                }
            }
            /// <summary>
            /// Slot 4: English "Create Team Project", German "Team-Projekt erstellen"; "?4?" under
            /// the placeholder table.
            /// </summary>
            public static string Button_CreateTeamProject_C473710A77A24B2FAC2F52D213E22A5C {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[4];
                }
            }
            /// <summary>
            /// Slot 5: English "Cancel", German "Abbrechen".
            /// </summary>
            public static string Button_Cancel_689B830B3168400789A26FCD30F786E5 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[5];
                }
            }
            /// <summary>
            /// Slot 6: English "Yellow", German "Gelb".
            /// </summary>
            public static string Title_Yellow_9230BE0B85B145B4891B9D470E6A3BD5 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[6];
                }
            }
            /// <summary>
            /// Slot 7: English "Input device", German "Eingabegerät".
            /// </summary>
            public static string Standard_InputDevice_AA0D180C082841DEB482CE1C4B36C479 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[7];
                }
            }
            /// <summary>
            /// Slot 8: English "Solid Objects", German "Solide Objekte".
            /// </summary>
            public static string Checkbox_SolidObjects_2A74E50C9D0B4135A86DC7C53D71F332 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[8];
                }
            }
            /// <summary>
            /// Slot 9: English "Compare View", German "Vergleichsansicht".
            /// </summary>
            public static string Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[9];
                }
            }
            /// <summary>
            /// Slot 10: English "Zero depth at", German "Null-Tiefe bei"; a phrase that ends
            /// without its object, so the caller supplies what follows.
            /// </summary>
            public static string Standard_ZeroDepthAt_D95DB70DD62245BABD0FDD87A84BCAB4 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[10];
                }
            }
            /// <summary>
            /// Slot 11: singular "Layer", German "Ebene"; the plural is slot 48.
            /// </summary>
            public static string Standard_Layer_D80E980E8C0A48038082F3C35103B5EF {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[11];
                }
            }
            /// <summary>
            /// Slot 12: English "Ungroup", German "Gruppe auflösen".
            /// </summary>
            public static string Standard_Ungroup_A061990F64EB4891B455366A27BE4077 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[12];
                }
            }
            /// <summary>
            /// Slot 13: English "The finished video with effects is shown."; the matching
            /// source-video sentence is slot 100.
            /// </summary>
            public static string ToolTip_ViewResult_2173F80FD749421DAB0163D1BB8EB949 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[13];
                }
            }
            /// <summary>
            /// Slot 14: the sentence stating that the timeline cursor must lie in the object's time
            /// range; German "Die Zeitmarke muss sich im Objekt-Zeitbereich befinden."
            /// </summary>
            public static string ToolTip_ConditionInnerObjRange_0B913913A49047A694F7BF07623859D1 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[14];
                }
            }
            /// <summary>
            /// Slot 15: singular "Timeline", German "Zeitleiste"; slot 102 holds the plural.
            /// </summary>
            public static string Standard_Timeline_3C586613EB7B4B3B91084C4C57907621 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[15];
                }
            }
            /// <summary>
            /// Slot 16: English "OK", German "Ok"; "?16?" with the placeholder table.
            /// </summary>
            public static string Standard_OK_4B30E11389C74079AD88185F4EF21BAC {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[16];
                }
            }
            /// <summary>
            /// Slot 17: English "Show Solid Layers", German "Ebenen massiv anzeigen".
            /// </summary>
            public static string Standard_ShowSolidLayers_CFFFC914A37B4FAAB1E41735209626D2 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[17];
                }
            }
            /// <summary>
            /// Slot 18: the sentence that all objects are shown regardless of the selection.
            /// </summary>
            public static string ToolTip_ShowAllObjects_F9333315801A4FC6AA447E85A6E29BAD {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[18];
                }
            }
            /// <summary>
            /// Slot 19: English "Effect Lift", German "Effekt-Lift".
            /// </summary>
            public static string Standard_EffectLift_3AA3281C89324A5AAE9B0AE0C6F5AC4A {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[19];
                }
            }
            /// <summary>
            /// Slot 20: English "Linked with edit object", German "Verknüpft mit
            /// Bearbeitungsobjekt".
            /// </summary>
            public static string Standard_LinkedEditObject_D33E581D0AEB4F409C035FFCE23E39D8 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[20];
                }
            }
            /// <summary>
            /// Slot 21: English "Distribute this folder to the team members".
            /// </summary>
            public static string Standard_DistributeToMembers_B918621E5A3E4E1D8EB361AA41434C95 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[21];
                }
            }
            /// <summary>
            /// Slot 22: English "Block Size", German "Blockgröße".
            /// </summary>
            public static string Standard_BlockSize_A28B6D1E43E34C098891D97DE24F9781 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[22];
                }
            }
            /// <summary>
            /// Slot 23: multi-line keyboard help for object tracking with the keys B, N, 4 and 6.
            /// It holds CR-LF breaks and leading spaces that the caller receives unchanged.
            /// </summary>
            public static string ToolTip_TrackingControl_642B05209DFB4BA6AE89D54AD6E5D2D9 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[23];
                }
            }
            /// <summary>
            /// Slot 24: English "Edit mode", German "Bearbeitungsmodus".
            /// </summary>
            public static string Standard_EditMode_48FC0620A71649D2A18C6CABE01A2122 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[24];
                }
            }
            /// <summary>
            /// Slot 25: English "View Source", German "Original anzeigen".
            /// </summary>
            public static string Button_ViewSource_91738D2011B74C6EA696F722140DA153 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[25];
                }
            }
            public static string Standard_ToDoMarkers_FA6C5721F31E43698527C8A8F1DD89CE {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[26];
                }
            }
            /// <summary>
            /// Slot 27: English "Include similar criteria"; its opposite is slot 112.
            /// </summary>
            public static string Button_IncludingCriteria_536A69219753455BBE5A525024642D86 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[27];
                }
            }
            /// <summary>
            /// Slot 28: English "Key frames", German "Keyframes".
            /// </summary>
            public static string Standard_Keyframes_AA4CB5212F7843B78471472A44C0A9CB {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[28];
                }
            }
            /// <summary>
            /// Slot 29: English "Show filling problems"; the longer explanation is slot 90.
            /// </summary>
            public static string Button_ShowInpaintIssues_89FB85230EF34BF38BC0EDF88C617738 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[29];
                }
            }
            /// <summary>
            /// Slot 30: English "Information". Slot 84 carries the same English text as a separate
            /// entry.
            /// </summary>
            public static string Standard_Information_48E4A228109549079B216C24235CDBCB {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[30];
                }
            }
            /// <summary>
            /// Slot 31: the sentence that only the selected objects are visible and editable.
            /// </summary>
            public static string ToolTip_ShowOnlySelectedObjects_DDF32F2B7E934731BFBDF4D412116E9B {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[31];
                }
            }
            /// <summary>
            /// Slot 32: the message that the maximum number of tracks was reached and that an
            /// extended license is needed.
            /// </summary>
            public static string Standard_MaximumLicenseTracksReached_1F325F34079349EDB55083380772C700 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[32];
                }
            }
            /// <summary>
            /// Slot 33: English "Project files", German "Projektdateien".
            /// </summary>
            public static string Title_ProjectFiles_48C57F34D4BC43318B5F6E9F4F92B4AB {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[33];
                }
            }
            /// <summary>
            /// Slot 34: the sentence about setting object depth without changing object size.
            /// </summary>
            public static string ToolTip_ApplyDepthKeepSize_4815833479BD430BBE22B5505E4DE339 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[34];
                }
            }
            /// <summary>
            /// Slot 35: English "Ellipse".
            /// </summary>
            public static string Standard_Ellipse_338D8B36E36E4AD7A1499FCCA35294A5 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[35];
                }
            }
            /// <summary>
            /// Slot 36: English "Error", German "Fehler". Slot 60 has the same English text as a
            /// separate entry.
            /// </summary>
            public static string Title_Error_7866AE3950D24762939DF1163877635E {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[36];
                }
            }
            /// <summary>
            /// Slot 37: English "Compacted", German "Verdichtet".
            /// </summary>
            public static string Standard_Compacted_CCB6D83CB3234177A0B9C14FB7839721 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[37];
                }
            }
            /// <summary>
            /// Slot 38: English "Polygon".
            /// </summary>
            public static string Standard_Polygon_98FA673DCB65497C96613A760AADF595 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[38];
                }
            }
            /// <summary>
            /// Slot 39, whose English text is "AI Layers" and German "KI Ebenen"; the "Create
            /// timeline with the AI" text is slot 85.
            /// </summary>
            public static string Button_TimelineFromAI_FF466A3DADD246CEA394115483191A56 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[39];
                }
            }
            /// <summary>
            /// Slot 40: English "Selector", German "Selektor".
            /// </summary>
            public static string Standard_Selector_2424A93EC7614B379D78C7E9C490CC49 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[40];
                }
            }
            /// <summary>
            /// Slot 41: English "Set layer start to the current time"; the end counterpart is slot
            /// 107.
            /// </summary>
            public static string ToolTip_SetLayerIn_DA569041C1744F3E8E1A6399D93B8F41 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[41];
                }
            }
            /// <summary>
            /// Slot 42: the sentence that no editable layers are selected.
            /// </summary>
            public static string Standard_NoEditablelLayers_16866B423F0243528645CA9AB97750FF {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[42];
                }
            }
            /// <summary>
            /// Slot 43: English "Events", German "Ereignisse".
            /// </summary>
            public static string Standard_Events_13A1824644194B48920E278070BF8F48 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[43];
                }
            }
            /// <summary>
            /// Slot 44: English "Couldn't connect to the server."; the follow-up checklist is slot
            /// 103.
            /// </summary>
            public static string Dialog_CannotConnectServer_DEA85E47E5DA49D886706DA0E708CF86 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[44];
                }
            }
            /// <summary>
            /// Slot 45: English "Setup", German "Einrichten".
            /// </summary>
            public static string Title_Setup_A5FD194BDA6F451A8676689EB4E9F9D5 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[45];
                }
            }
            /// <summary>
            /// Slot 46: multi-line explanation that protected areas leave the video unchanged under
            /// the mask, with CR-LF breaks and indented bullet lines.
            /// </summary>
            public static string ToolTip_ExcludeVideo_19818B4BBCAF407E80E8B11E48374239 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[46];
                }
            }
            /// <summary>
            /// Slot 47: English "Display modes", German "Darstellungsarten".
            /// </summary>
            public static string ToolTip_DisplayModes_8DEFB24B7B5C4377A646E54D8081C68B {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[47];
                }
            }
            /// <summary>
            /// Slot 48: plural "Layers", German "Ebenen".
            /// </summary>
            public static string Standard_Layers_6FC97B4E45074CB5B21CAF9B8DA88C57 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[48];
                }
            }
            /// <summary>
            /// Slot 49: English "Clips have new layer(s)". The text holds no format placeholder, so
            /// any count is added by the caller.
            /// </summary>
            public static string Standard_NumberClipsHaveNewLayers_DD98E1512FB24261BE6295E0D28DC5A4 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[49];
                }
            }
            /// <summary>
            /// Slot 50: English "Effect ON or OFF".
            /// </summary>
            public static string ToolTip_EffectOnOff_4117F65534D1429F92FC96033CA67AD7 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[50];
                }
            }
            /// <summary>
            /// Slot 51: English "The object frame will be displayed."; slot 68 describes the frame
            /// disappearing.
            /// </summary>
            public static string ToolTip_ShownEditFrame_3C50A4566BB4446D99179C7E822DD028 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[51];
                }
            }
            /// <summary>
            /// Slot 52: English "Effects", German "Effekte".
            /// </summary>
            public static string Standard_Effects_AD78B756754F41FEAAAF8EDBECBE3ADC {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[52];
                }
            }
            /// <summary>
            /// Slot 53: English "View Mixture", German "Zeige Mixtur".
            /// </summary>
            public static string Button_ViewMixture_B6A1315BEA2F4B3DBD0C5108723D3E32 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[53];
                }
            }
            /// <summary>
            /// Slot 54: English "Presets", German "Vorlagen".
            /// </summary>
            public static string Standard_Presets_F8BF455BCDED4B7A925DF6C37B4186E7 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[54];
                }
            }
            /// <summary>
            /// Slot 55: English "Raw", German "Roh".
            /// </summary>
            public static string Standard_Raw_B7D1115FE42640D6A65D98FD318E8B3E {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[55];
                }
            }
            /// <summary>
            /// Slot 56: English "Mask", German "Maske".
            /// </summary>
            public static string Standard_Mask_6F858F60F2814EE1888DE26C6D0B029B {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[56];
                }
            }
            /// <summary>
            /// Slot 57: English "Properties", German "Eigenschaften".
            /// </summary>
            public static string Standard_Properties_F1240761E54147B9BB2AE218CC953126 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[57];
                }
            }
            /// <summary>
            /// Slot 58: English "Project autosave", German "Projekt auto. speichern".
            /// </summary>
            public static string Standard_ProjectAutosave_C6911F6328CA44C9B8BAE2F3470CDA21 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[58];
                }
            }
            /// <summary>
            /// Slot 59: English "Off", German "Ausgeschaltet".
            /// </summary>
            public static string Standard_Off_D2B23D634CF1471AA88EC95BEEE522A8 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[59];
                }
            }
            /// <summary>
            /// Slot 60: English "Error"; it is separate from slot 36, so translators may phrase the
            /// two differently.
            /// </summary>
            public static string Standard_Error_84D6FE6675DA4CBA9502D974DD2E70E2 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[60];
                }
            }
            /// <summary>
            /// Slot 61: English "Magenta".
            /// </summary>
            public static string Title_Magenta_B334F5698CA34D839B5EDEBD71947926 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[61];
                }
            }
            /// <summary>
            /// Slot 62: English "Add Layer", German "Ebene hinzufügen".
            /// </summary>
            public static string Standard_AddLayer_2907B86ACB8744F7A1E919C777864687 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[62];
                }
            }
            /// <summary>
            /// Slot 63: English "Delete", German "Löschen".
            /// </summary>
            public static string Button_Delete_5A98CA6B52E24839B53E74944C5EE1C3 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[63];
                }
            }
            /// <summary>
            /// Slot 64: English "Smoothing", German "Glättung".
            /// </summary>
            public static string Standard_Smoothing_CCE78A6C63F54FAD8DF5BA400FC95720 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[64];
                }
            }
            /// <summary>
            /// Slot 65, whose English text is "Output Media-Bin" and German "Ausgabe Medienablage".
            /// </summary>
            public static string Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[65];
                }
            }
            /// <summary>
            /// Slot 66: English "Quality", German "Qualität".
            /// </summary>
            public static string Status_Quality_37FB9E6E0F2E463D8DD7CD1B6725EDA3 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[66];
                }
            }
            /// <summary>
            /// Slot 67: English "Move Down"; slot 120 is "Move Up".
            /// </summary>
            public static string Button_MoveDown_824FC97166964660891CA1E713D2B43D {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[67];
                }
            }
            /// <summary>
            /// Slot 68: the sentence that the object frame disappears when the mouse pointer leaves
            /// the canvas.
            /// </summary>
            public static string ToolTip_HideFrameByLeaving_680E5B755F584DA99DADDD5F7D17E0BD {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[68];
                }
            }
            /// <summary>
            /// Slot 69: English "Show all Layers", German "Alle Ebenen anzeigen".
            /// </summary>
            public static string Standard_ShowAllLayers_4BC58775B218431D8AE655543972B8CE {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[69];
                }
            }
            /// <summary>
            /// Slot 70: English "Delete selected Layer(s)".
            /// </summary>
            public static string Standard_DeleteSelectedLayers_58EBA27596FC4FE3841C0B8C33753C7C {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[70];
                }
            }
            /// <summary>
            /// Slot 71: English "Start", the second entry with that word; slot 2 is the other.
            /// </summary>
            public static string Standard_Start_CD4A9B7CACE1491B8CAFB1420A95B887 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[71];
                }
            }
            /// <summary>
            /// Slot 72: English "Paint", German "Anstrich".
            /// </summary>
            public static string Standard_Paint_983C3C7EC43D4A21BBA07AA98BDB45E8 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[72];
                }
            }
            /// <summary>
            /// Slot 73: English "Required for the later import".
            /// </summary>
            public static string Standard_RequiredForImport_E4D44082D83545229F3EE72E7E3A1BFF {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[73];
                }
            }
            /// <summary>
            /// Slot 74: English "Undo Protocol", German "Undo Protokoll".
            /// </summary>
            public static string Standard_UndoProtocol_16E9B2856224400E84A586E26DF8241F {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[74];
                }
            }
            /// <summary>
            /// Slot 75: English "Right Eye"; slot 101 is "Left Eye".
            /// </summary>
            public static string Standard_RightEye_574D5F8A95AF4B959229AE839FABD0CF {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[75];
                }
            }
            /// <summary>
            /// Slot 76: English "Rectangle", German "Rechteck".
            /// </summary>
            public static string Standard_Rectangle_B47AD08B2840427992D4EBA6620F2550 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[76];
                }
            }
            /// <summary>
            /// Slot 77: English "Clips added". It has no format placeholder, so any number is added
            /// by the caller.
            /// </summary>
            public static string Standard_NumberClipsAdded_F88E078EE5F74CF9A89A3587018CB32A {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[77];
                }
            }
            /// <summary>
            /// Slot 78: English "Media Bin", German "Medienablage".
            /// </summary>
            public static string Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[78];
                }
            }
            /// <summary>
            /// Slot 79: two-part multi-line text describing the enabled (filled) and disabled
            /// (framed) display, separated by a blank line.
            /// </summary>
            public static string ToolTip_SolidObjects_4BA258939D9649CCA6690CFF70AAA098 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[79];
                }
            }
            /// <summary>
            /// Slot 80, whose English text is "Normal Image Size"; slot 86 is "Playback Image
            /// Size".
            /// </summary>
            public static string Status_PauseImageSize_A6098D93CB0E459EB37F216CCCC3C6A1 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[80];
                }
            }
            /// <summary>
            /// Slot 81: English "Workspace", German "Arbeitsplatz".
            /// </summary>
            public static string Standard_Workspace_166069968792402A96F1BCFCC05E7380 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[81];
                }
            }
            /// <summary>
            /// Slot 82: English "Show only selected objects"; the matching tooltip sentence is slot
            /// 31.
            /// </summary>
            public static string Button_ShowOnlySelectedObjects_DC2A0B975B954DDC8217C131CCC19ED5 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[82];
                }
            }
            /// <summary>
            /// Slot 83: English "User Interface", German "Benutzeroberfläche".
            /// </summary>
            public static string Standard_UserInterface_AC97429A97BE4BF88B3AC19883D98B51 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[83];
                }
            }
            /// <summary>
            /// Slot 84: English "Information", a separate entry from slot 30.
            /// </summary>
            public static string Title_Information_58C9BE9A8F304891AFA16494DC05C8D8 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[84];
                }
            }
            /// <summary>
            /// Slot 85: English "Create timeline with the AI", German "Timeline mit der KI
            /// erstellen".
            /// </summary>
            public static string Title_TimelineByAI_C28D099EF5B34FEFBCF576194D973557 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[85];
                }
            }
            /// <summary>
            /// Slot 86: English "Playback Image Size", German "Wiedergabe-Bildgröße".
            /// </summary>
            public static string Status_PlaybackImageSize_C0BC0F9F2B154C17AA3AA148C3475344 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[86];
                }
            }
            /// <summary>
            /// Slot 87: English "Red", German "Rot".
            /// </summary>
            public static string Title_Red_CC5B179FCDC84E60A01ABFE578094C24 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[87];
                }
            }
            /// <summary>
            /// Slot 88: English "Project Settings", German "Projekteinstellungen".
            /// </summary>
            public static string Standard_ProjectSettings_37C81F9F1B0649D1AC555DF592153337 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[88];
                }
            }
            /// <summary>
            /// Slot 89: English "Symbol".
            /// </summary>
            public static string Standard_Symbol_9A6254A0814C45FBA545F63AD8BC8A14 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[89];
                }
            }
            /// <summary>
            /// Slot 90: multi-line explanation of the checkerboard marking for badly filled areas,
            /// with the quoted term kept as escaped double quotes.
            /// </summary>
            public static string ToolTip_ShowInpaintIssues_752097A139EB4498B6B88FBF0B50E05B {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[90];
                }
            }
            /// <summary>
            /// Slot 91: English "Anaglyph".
            /// </summary>
            public static string Standard_Anaglyph_6FA220A3A0A64E1D849BB2B12CA80238 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[91];
                }
            }
            /// <summary>
            /// Slot 92: English "Locked", German "Verriegelt"; the longer locked-layer sentence is
            /// slot 106.
            /// </summary>
            public static string Standard_Locked_5BFB20A34892439394B116B335D739C3 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[92];
                }
            }
            /// <summary>
            /// Slot 93: English "Hide unselected Layers".
            /// </summary>
            public static string Standard_HideUnselectedLayers_3BF8EEA4C8884107A827CEC2844DA080 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[93];
                }
            }
            /// <summary>
            /// Slot 94: English "Options", German "Optionen".
            /// </summary>
            public static string Standard_Options_0C7662A76D984FFDB70957861DB1B028 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[94];
                }
            }
            /// <summary>
            /// Slot 95: English "Contour", German "Kontur".
            /// </summary>
            public static string Standard_Contour_D45B0BA98D764665B380AC46486F3959 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[95];
                }
            }
            /// <summary>
            /// Slot 96: English "Arrow", German "Pfeil".
            /// </summary>
            public static string Standard_Arrow_15209AA9C0C249EA8EFBE6FE0565FAD3 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[96];
                }
            }
            /// <summary>
            /// Slot 97, whose English text is "Camera Profile" and German "Kameraprofil".
            /// </summary>
            public static string Title_ViewMode_C132DBAB88844B24A750E26902D98786 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[97];
                }
            }
            /// <summary>
            /// Slot 98: English "Protected/Excluded", German "Geschützt/ausgeschlossen".
            /// </summary>
            public static string Standard_ExcludeVideo_1F6500AEED584B40852C882BAF11F130 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[98];
                }
            }
            /// <summary>
            /// Slot 99: English "Clips ignored", with no placeholder for a count.
            /// </summary>
            public static string Standard_NumberClipsIgnored_5CD1F4AE76094FCDA7FDAFE7D012B28B {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[99];
                }
            }
            /// <summary>
            /// Slot 100: English "The source video without effects is shown.", paired with slot 13.
            /// </summary>
            public static string ToolTip_ViewSource_B0831DB07B404C2A8EB2A0080AD97A26 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[100];
                }
            }
            /// <summary>
            /// Slot 101: English "Left Eye", German "Linkes Auge".
            /// </summary>
            public static string Standard_LeftEye_7D38E6B0780A4AB988CBEF325629FF57 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[101];
                }
            }
            /// <summary>
            /// Slot 102: plural "Timelines", German "Zeitleisten".
            /// </summary>
            public static string Standard_Timelines_4C6B93B411C24BAA99BEE3D085E4C55F {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[102];
                }
            }
            /// <summary>
            /// Slot 103: multi-line checklist naming internet and firewall, then the customer ID.
            /// It follows the connection error in slot 44.
            /// </summary>
            public static string Dialog_CheckCustomerID_7A3750B558A94913BC4189BA401BCA5A {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[103];
                }
            }
            /// <summary>
            /// Slot 104: English "Edit", German "Bearbeiten".
            /// </summary>
            public static string Button_Edit_3A3E98B6035F4DB5BD6BEE317044D685 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[104];
                }
            }
            /// <summary>
            /// Slot 105: the sentence that a spherical video needs a special license.
            /// </summary>
            public static string Standard_RequireLicenseForSphericalVideo_08B1ABB742254DC0844E73794D902861 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[105];
                }
            }
            /// <summary>
            /// Slot 106: English "Layer is locked and cannot be changed."
            /// </summary>
            public static string ToolTip_Locked_322577BBCAB0453B96D2725DC65684DA {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[106];
                }
            }
            /// <summary>
            /// Slot 107: English "Set layer end to the current time", counterpart of slot 41.
            /// </summary>
            public static string ToolTip_SetLayerOut_F363E7BF20B74EC692C4F9FE501E7C5A {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[107];
                }
            }
            /// <summary>
            /// Slot 108: English "Green", German "Grün".
            /// </summary>
            public static string Title_Green_352463C211684F2F8AE11AEACF7702AA {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[108];
                }
            }
            /// <summary>
            /// Slot 109: English "Customize", German "Anpassen".
            /// </summary>
            public static string Standard_Customize_B9022DC6CE2045FFA2FD9DFCA9E997E5 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[109];
                }
            }
            /// <summary>
            /// Slot 110: English "Undo", German "Rückgängig".
            /// </summary>
            public static string Standard_Undo_41502CC793454250B3AF359F0954F5C7 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[110];
                }
            }
            /// <summary>
            /// Slot 111: English "Effect Layer", German "Effekt-Ebene".
            /// </summary>
            public static string Standard_EffectLayer_67F347C8A8F349D5A090BF8971108276 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[111];
                }
            }
            /// <summary>
            /// Slot 112: English "Exclude similar criteria", the opposite of slot 27.
            /// </summary>
            public static string Button_ExcludingCriteria_1D1CFFC83B55493BB56627851195C95F {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[112];
                }
            }
            /// <summary>
            /// Slot 113: English "Video".
            /// </summary>
            public static string Status_Video_60FC82C9018647CDABE68F0E2D490F1B {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[113];
                }
            }
            /// <summary>
            /// Slot 114: English "Team leader files", German "Teamleiter-Dateien".
            /// </summary>
            public static string Standard_TeamLeaderFiles_81A1BACAB6534D20909314835797540F {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[114];
                }
            }
            /// <summary>
            /// Slot 115: English "Protection/Exclusion Layer", German "Schutz-/Ausschluss-Ebene".
            /// </summary>
            public static string Standard_ExcludeLayer_112FFCCC4F2E429D86FAF8D10A2C9B89 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[115];
                }
            }
            /// <summary>
            /// Slot 116: English "Project", German "Projekt".
            /// </summary>
            public static string Standard_Project_6579A3CF10694AB8AF7183CF3841A230 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[116];
                }
            }
            /// <summary>
            /// Slot 117: English "Files for team members".
            /// </summary>
            public static string Standard_TeamMemberFiles_F7B39DD12E6646208AC20471FCE28EB6 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[117];
                }
            }
            /// <summary>
            /// Slot 118: English "View Result"; its tooltip sentence is slot 13.
            /// </summary>
            public static string Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[118];
                }
            }
            /// <summary>
            /// Slot 119: English "Object Viewer", German "Objektbetrachter".
            /// </summary>
            public static string Standard_ObjectViewer_7AEA8BD36C294A299D11331EB8BDBA5A {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[119];
                }
            }
            /// <summary>
            /// Slot 120: English "Move Up", German "nach oben verschieben".
            /// </summary>
            public static string Button_MoveUp_E71CB7D7492C4EEEAEA80A582443FA1C {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[120];
                }
            }
            /// <summary>
            /// Slot 121: English "The Team-project files were created."; slot 124 is the import
            /// counterpart.
            /// </summary>
            public static string Standard_TeamPrjFilesCreated_AE3EB9DDEAAF4F80BEE766BDBD3B4187 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[121];
                }
            }
            /// <summary>
            /// Slot 122: English "Visible Elements", German "Sichtbare Elemente".
            /// </summary>
            public static string Standard_VisibleElements_6E23DBDF293F4268A2C05D52C66933C9 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[122];
                }
            }
            /// <summary>
            /// Slot 123: multi-line first-step instruction about masking an object and tracking the
            /// mask, ending with a line on the processing time.
            /// </summary>
            public static string Title_FirstStep_B0AE34E12B354B63A2DF67A1B00D3D0D {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[123];
                }
            }
            /// <summary>
            /// Slot 124: English "Team project files were imported".
            /// </summary>
            public static string Standard_TeamProjectFilesImported_E4B4C7E4F3F1496F91091DD63229343A {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[124];
                }
            }
            /// <summary>
            /// Slot 125: English "Import Media", German "Medien importieren".
            /// </summary>
            public static string Button_ImportMedia_2D7461E58A9F4249B74614AC2C3E5127 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[125];
                }
            }
            /// <summary>
            /// Slot 126: English "Mosaic", German "Mosaik".
            /// </summary>
            public static string Standard_Mosaic_E9C0EDEC71BB48D08887B03113710863 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[126];
                }
            }
            /// <summary>
            /// Slot 127: English "Do not consider level(s) any further", German "Ebene(n) nicht
            /// weiter berücksichtigen".
            /// </summary>
            public static string Button_IgnoreLayer_B3B8E4ED2D45403EA36B87B8764952C2 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[127];
                }
            }
            /// <summary>
            /// Slot 128: English "Blue", German "Blau".
            /// </summary>
            public static string Title_Blue_24F0C9F082B34BB78D9737448D0982E0 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[128];
                }
            }
            /// <summary>
            /// Slot 129: single word "Enabled", German "Aktiv"; unlike slot 79, it has no line
            /// breaks.
            /// </summary>
            public static string Standard_Enabled_E4A058F1FDB744C88F1490F7445E300E {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[129];
                }
            }
            /// <summary>
            /// Slot 130: English "Bold", German "Fett".
            /// </summary>
            public static string Standard_Bold_A737A4F2B3FD46E3803DE7976A127E47 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[130];
                }
            }
            /// <summary>
            /// Slot 131: two-line text about viewing and editing keyframes in the timeline, joined
            /// by a CR-LF break and indentation.
            /// </summary>
            public static string ToolTip_ViewKeyframes_EE894BF7E03242DA957906A37E8415A8 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[131];
                }
            }
            /// <summary>
            /// Slot 132: English "Basics", German "Grundlagen".
            /// </summary>
            public static string Standard_Basics_B05594F8A07A4E558735C815E910CA8F {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[132];
                }
            }
            /// <summary>
            /// Slot 133: English "Cyan".
            /// </summary>
            public static string Title_Cyan_40B0D0F9DFE74500B386EAA5D8915358 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[133];
                }
            }
            /// <summary>
            /// Slot 134: English "Time code", German "Zeitcode".
            /// </summary>
            public static string Standard_TimeCode_F6F41AFEF0964495A907753D4C5CDC55 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[134];
                }
            }
            /// <summary>
            /// Slot 135, the last index and so the one most affected by a short table: English
            /// "Show Grid", German "Raster anzeigen", placeholder "?135?".
            /// </summary>
            public static string Standard_ShowGrid_7C04B1FE35C747B5822A0DBE05C26D99 {
                [System.Diagnostics.DebuggerStepThrough]
                get {
                    return TextArray[135];
                }
            }
        }
    }
