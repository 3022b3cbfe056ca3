/*
 * Supplies translated user interface strings for form controls. On first read of any text
 * property, the language and country names from melveLia.pSystemClr.Localize select one of several
 * fixed string tables. That table is cached in a static field and kept for the life of the
 * process. Each public property returns the entry at one fixed position. The meaning of an entry
 * therefore depends only on its position, so every table must list its texts in the same order and
 * hold at least 48 entries.
 */
namespace melveLia.MedullaClr.MediaClr.FormControls {
  // Localized user interface strings of project lorsaRo
  public static class Localize {
    /// <summary>
    /// Cached table returned by TextArray; null until the first property read. It is assigned in
    /// one place only, so a later change of the user's language does not change the texts already
    /// in use.
    /// </summary>
    static string[] mTextArray;

    /// <summary>
    /// Picks a table in two passes. Combined language-plus-country codes are tested first, then the
    /// language code alone. If the combined code is empty, the placeholder table is used; any other
    /// unmatched code falls back to English. For example, "zh" and "TW" give "zhTW", which matches
    /// "zhtw" and returns Traditional Chinese, while "zh" with "HK" misses every combined test and
    /// reaches the language-only "zh" test, which returns Simplified Chinese.
    /// </summary>
    static string[] CreateTextArray() {
      // Determine users preferred language
      string twoLetterLanguageName = melveLia.pSystemClr.Localize.TwoLetterLanguageName;
      // Read separately because only the three Chinese and Korean tests use the country; all later
      // tests use the language name alone.
      string twoLetterCountryName = melveLia.pSystemClr.Localize.TwoLetterCountryName;
      // C# string concatenation treats a null operand as empty. For example, "en" with a null
      // country yields "en", and two nulls yield "", which the final empty test catches.
      string language = twoLetterLanguageName + twoLetterCountryName;
      // The comparisons use the invariant culture and ignore case, so "koKR", "KOKR" and "kokr"
      // all match the same way whatever the current culture is.
      if (System.String.Equals(language, "kokr", System.StringComparison.InvariantCultureIgnoreCase)) {
        // 한국어
        return CreateTextArray_kokr();
      }
      // Only this combined code leads to Traditional Chinese; Chinese with any other country ends
      // up in the Simplified table.
      if (System.String.Equals(language, "zhtw", System.StringComparison.InvariantCultureIgnoreCase)) {
        // 繁體中文(台灣)
        return CreateTextArray_zhtw();
      }
      // Chinese with country "CN" stops here. The language-only "zh" test further down returns the
      // same table for other countries.
      if (System.String.Equals(language, "zhcn", System.StringComparison.InvariantCultureIgnoreCase)) {
        // 简体中文(中国大陆)
        return CreateTextArray_zhcn();
      }
      // From here on only the language name decides, so "en" matches with any country, e.g. "enGB"
      // or "enUS". The tests compare distinct codes, so their order among themselves does not
      // change the result.
      if (System.String.Equals(twoLetterLanguageName, "en", System.StringComparison.InvariantCultureIgnoreCase)) {
        // English
        return CreateTextArray_en();
      }
      // Matches "de" with any country, for example "deAT" or "deCH", which all share one German
      // table.
      if (System.String.Equals(twoLetterLanguageName, "de", System.StringComparison.InvariantCultureIgnoreCase)) {
        // Deutsch
        return CreateTextArray_de();
      }
      if (System.String.Equals(twoLetterLanguageName, "es", System.StringComparison.InvariantCultureIgnoreCase)) {
        // Español
        return CreateTextArray_es();
      }
      if (System.String.Equals(twoLetterLanguageName, "nl", System.StringComparison.InvariantCultureIgnoreCase)) {
        // Nederlands
        return CreateTextArray_nl();
      }
      if (System.String.Equals(twoLetterLanguageName, "pl", System.StringComparison.InvariantCultureIgnoreCase)) {
        // Polski
        return CreateTextArray_pl();
      }
      if (System.String.Equals(twoLetterLanguageName, "fr", System.StringComparison.InvariantCultureIgnoreCase)) {
        // Français
        return CreateTextArray_fr();
      }
      if (System.String.Equals(twoLetterLanguageName, "it", System.StringComparison.InvariantCultureIgnoreCase)) {
        // Italiano
        return CreateTextArray_it();
      }
      // Covers every Portuguese country code with a single table.
      if (System.String.Equals(twoLetterLanguageName, "pt", System.StringComparison.InvariantCultureIgnoreCase)) {
        // Português
        return CreateTextArray_pt();
      }
      if (System.String.Equals(twoLetterLanguageName, "ja", System.StringComparison.InvariantCultureIgnoreCase)) {
        // 日本語
        return CreateTextArray_ja();
      }
      // Korean with a country other than "KR" still gets the Korean table built for "kokr".
      if (System.String.Equals(twoLetterLanguageName, "ko", System.StringComparison.InvariantCultureIgnoreCase)) {
        // 한국어
        return CreateTextArray_kokr();
      }
      // Catches Chinese with any country not tested above, e.g. "zhSG" or "zhHK", and returns the
      // Simplified table.
      if (System.String.Equals(twoLetterLanguageName, "zh", System.StringComparison.InvariantCultureIgnoreCase)) {
        // 简体中文(中国大陆)
        return CreateTextArray_zhcn();
      }
      if (System.String.Equals(twoLetterLanguageName, "tr", System.StringComparison.InvariantCultureIgnoreCase)) {
        // Türkçe
        return CreateTextArray_tr();
      }
      if (System.String.Equals(twoLetterLanguageName, "ru", System.StringComparison.InvariantCultureIgnoreCase)) {
        // Русский
        return CreateTextArray_ru();
      }
      if (System.String.Equals(twoLetterLanguageName, "sv", System.StringComparison.InvariantCultureIgnoreCase)) {
        // Svenska
        return CreateTextArray_sv();
      }
      // These three tests ("no", "nn" and "nb") all return the same Norwegian table, so the
      // Nynorsk and Bokmål language codes show identical texts.
      if (System.String.Equals(twoLetterLanguageName, "no", System.StringComparison.InvariantCultureIgnoreCase)) {
        // Norsk
        return CreateTextArray_no();
      }
      if (System.String.Equals(twoLetterLanguageName, "nn", System.StringComparison.InvariantCultureIgnoreCase)) {
        // Nynorsk
        return CreateTextArray_no();
      }
      if (System.String.Equals(twoLetterLanguageName, "nb", System.StringComparison.InvariantCultureIgnoreCase)) {
        // Bokmål
        return CreateTextArray_no();
      }
      if (System.String.Equals(twoLetterLanguageName, "da", System.StringComparison.InvariantCultureIgnoreCase)) {
        // Dansk
        return CreateTextArray_da();
      }
      if (System.String.Equals(twoLetterLanguageName, "fi", System.StringComparison.InvariantCultureIgnoreCase)) {
        // Suomi
        return CreateTextArray_fi();
      }
      // Reached only when no language test matched. The combined code is empty only when both the
      // language and the country name are empty or null; the placeholder table then shows index
      // markers in place of texts.
      if (System.String.IsNullOrEmpty(language)) {
        // Fix to show identifiers in editor
        return CreateTextArray_NULL();
      }
      // English
      return CreateTextArray_en();
    }


    /// <summary>
    /// English table, also the fallback for any non-empty unmatched code such as "huHU". Position
    /// defines meaning: entry 0 is read by the first property and entry 47 by the last. Entries 8
    /// and 38 hold the same word but are read by two separate properties, so each table may
    /// translate them differently. Entry 36 embeds "\r\n" followed by spaces, so that text shows as
    /// two lines with the second line indented.
    /// </summary>
    static string[] CreateTextArray_en() {
      return new string[] {
        "Spherical",
        "For a better real-time playback, the resolution will be reduced.",
        "High Rate",
        "Time Stamp",
        "f/s",
        "Display: 3D Zero Depth",
        "Smaller resolution permitted",
        "Properties",
        "Name",
        "Add",
        "Using a higher playback rate if the video supports this.",
        "Only Top Field",
        "Resolution",
        "Video frame could not be read.",
        "Display: Zoom",
        "Only Bottom Field",
        "Time Offset",
        "In",
        "Frame Packing",
        "Media Offline",
        "Standard",
        "Video",
        "Camera Type",
        "Move Down",
        "Playback Options",
        "Interlace Options",
        "Both Fields",
        "Path",
        "Out",
        "Low latency",
        "Left/Right",
        "Normal Image Size",
        "Preview Playback",
        "Playback Image Size",
        "Source Path",
        "Parameter",
        "Show changed parameters during playback faster.\r\n      This can interfere with the real-time playback.",
        "Recording date",
        "Name",
        "Display: Vertical Scroll",
        "Action",
        "Duration",
        "Top/Bottom",
        "Move Up",
        "par",
        "Display: Horizontal Scroll",
        "Playback show details",
        "Remove",
      };
    }


    /// <summary>
    /// German table, chosen for language "de" with any country. It keeps the English positions, so
    /// entries 17 and 28 are the start and end position texts read by the cut-in and cut-out
    /// properties.
    /// </summary>
    static string[] CreateTextArray_de() {
      return new string[] {
        "Sphärisch",
        "Für eine bessere Echtzeit-Wiedergabe wird die Auflösung reduziert.",
        "Hohe Rate",
        "Zeitstempel",
        "f/s",
        "Anzeige: 3D Null-Tiefe",
        "Kleinere Auflösung erlaubt",
        "Eigenschaften",
        "Name",
        "Hinzufügen",
        "Mit einer höheren Wiedergaberate abspielen, wenn das Video dies unterstützt.",
        "Nur das obere Halbbild",
        "Auflösung",
        "Video-Frame konnte nicht gelesen werden.",
        "Anzeige: Zoom",
        "Nur das untere Halbbild",
        "Zeitverschiebung",
        "Startposition",
        "Bild Verpackung",
        "Medium Offline",
        "Standard",
        "Video",
        "Kameratyp",
        "nach unten verschieben",
        "Wiedergabe-Optionen",
        "Interlace Optionen",
        "Beide Halbbilder",
        "Pfad",
        "Endposition",
        "Geringe Latenzzeit",
        "Links/Rechts",
        "Normale Bildgröße",
        "Vorschau Wiedergabe",
        "Wiedergabe-Bildgröße",
        "Quellpfad",
        "Parameter",
        "Veränderte Parameter werden während der Wiedergabe schneller angezeigt.\r\n      Das kann die Echtzeit-Wiedergabe stören.",
        "Aufnahmedatum",
        "Name",
        "Anzeige: Vertikal Scroll",
        "Aktion",
        "Laufzeit",
        "Oben/Unten",
        "nach oben verschieben",
        "par",
        "Anzeige: Horizontal Scroll",
        "Wiedergabe Details anzeigen",
        "Entfernen",
      };
    }


    /// <summary>
    /// Spanish table, chosen for language "es" with any country. The entries must stay in the same
    /// order as the English table, because the properties read them by index alone.
    /// </summary>
    static string[] CreateTextArray_es() {
      return new string[] {
        "Esférica",
        "Para mejorar la reproducción en tiempo real, se reducirá la resolución.",
        "Velocidad alta",
        "Marca de hora",
        "f/s",
        "Pantalla: 3D cero profundidad",
        "Resolución más pequeña permitida",
        "Propiedades",
        "Nombre",
        "Añadir",
        "Usando una mayor velocidad de reproducción si el vídeo lo admite.",
        "Solo campo superior",
        "Resolución",
        "No se pudo leer el fotograma de vídeo.",
        "Pantalla: Zoom",
        "Solo campo inferior",
        "Desplazamiento de tiempo",
        "Corte inicial",
        "Empaquetado de fotogramas",
        "Multimedia fuera de línea",
        "Estándar",
        "Vídeo",
        "Tipo de cámara",
        "Mover abajo",
        "Opciones de reproducción",
        "Opciones de entrelazado",
        "Ambos campos",
        "Ruta",
        "Corte final",
        "Baja latencia",
        "Izquierda/Derecha",
        "Tamaño de imagen normal",
        "Ver reproducción",
        "Tamaño de imagen de reproducción",
        "Ruta de origen",
        "Parámetro",
        "Mostrar parámetros modificados durante la reproducción más rápido.\r\n      Esto puede interferir con la reproducción en tiempo real.",
        "Fecha de grabación",
        "Nombre",
        "Pantalla: Desplazamiento vertical",
        "Acción",
        "Duración",
        "Superior/Inferior",
        "Mover arriba",
        "par",
        "Pantalla: Desplazamiento horizontal",
        "Mostrar detalles de reproducción",
        "Eliminar",
      };
    }


    /// <summary>
    /// Dutch table for language "nl". Its start and end entries (17 and 28) keep the English words
    /// "In" and "Out", while other entries are translated.
    /// </summary>
    static string[] CreateTextArray_nl() {
      return new string[] {
        "Bolvormig",
        "Voor een betere real-time weergave wordt de resolutie verlaagd.",
        "Hoge snelheid",
        "Tijdstempel",
        "f/s",
        "Display: 3D nul diepte",
        "Kleinere resolutie toegestaan",
        "Eigenschappen",
        "Naam",
        "Toevoegen",
        "Gebruik een hogere afspeelsnelheid als de video dit ondersteunt.",
        "Alleen bovenste veld",
        "Resolutie",
        "Videoframe kon niet gelezen worden.",
        "Display: Zoom",
        "Alleen onderste veld",
        "Tijdsverschil",
        "In",
        "Frame-packing",
        "Media offline",
        "Standaard",
        "Video",
        "Cameratype",
        "Omlaag verplaatsen",
        "Afspeelopties",
        "Interlace-opties",
        "Beide velden",
        "Pad",
        "Out",
        "Lage latentie",
        "Links/rechts",
        "Normale afbeeldingsgrootte",
        "Voorbeeldweergave",
        "Afbeeldingsgrootte afspelen",
        "Bronpad",
        "Parameter",
        "Toon gewijzigde parameters sneller tijdens het afspelen.\r\n      Dit kan interfereren met de real-timeweergave.",
        "Opnamedatum",
        "Naam",
        "Display: Verticaal scrollen",
        "Actie",
        "Duur",
        "Boven/onder",
        "Omhoog verplaatsen",
        "par",
        "Display: Horizontaal scrollen",
        "Afspelen tonen details",
        "Verwijderen",
      };
    }


    /// <summary>
    /// Polish table for language "pl". Entry 4, the frame rate unit, uses a local abbreviation
    /// rather than "f/s"; the unit is translated per table like any other entry.
    /// </summary>
    static string[] CreateTextArray_pl() {
      return new string[] {
        "Kulisty",
        "Aby uzyskać lepsze odtwarzanie w czasie rzeczywistym, rozdzielczość zostanie zmniejszona.",
        "Wysoki poziom",
        "Znacznik czasowy",
        "k/s",
        "Wyświetlanie: Zero głębokość 3D",
        "Dozwolona mniejsza rozdzielczość",
        "Właściwości",
        "Nazwa",
        "Dodaj",
        "Używanie wyższej szybkości odtwarzania, jeśli wideo to obsługuje.",
        "Tylko górne pole",
        "Rozdzielczość",
        "Nie udało się odczytać kadru video.",
        "Wyświetlanie: Zoom",
        "Tylko dolne pole",
        "Przesunięcie czasowe",
        "Wejście",
        "Pakowanie klatek",
        "Medium Offline",
        "Standardowy",
        "Video",
        "Typ aparatu",
        "Przenieś w dół",
        "Opcje odtwarzania",
        "Opcje przeplotu",
        "Oba pola",
        "Ścieżka",
        "Wyjście",
        "Niska opóźnienie",
        "Lewo/Prawo",
        "Normalny rozmiar obrazu",
        "Podgląd odtwarzania",
        "Rozmiar odtwarzanego obrazu",
        "Ścieżka źródła",
        "Parametr",
        "Szybciej wyświetlać zmienione parametry podczas odtwarzania.\r\n      Może to zakłócać odtwarzanie w czasie rzeczywistym.",
        "Data nagrania",
        "Nazwa",
        "Wyświetlanie: Przewijanie w pionie",
        "Akcja",
        "Czas trwania",
        "Góra/Dół",
        "Przenieś w górę",
        "par",
        "Wyświetlanie: Przewijanie poziome",
        "Pokaż szczegóły odtwarzania",
        "Usuń",
      };
    }


    /// <summary>
    /// French table for language "fr". Entries 13 and 18 use a typographic apostrophe while entries
    /// 25 and 31 use a straight one; both are plain characters inside the strings.
    /// </summary>
    static string[] CreateTextArray_fr() {
      return new string[] {
        "Sphérique",
        "La résolution sera réduite pour une meilleure lecture en temps réel.",
        "Haut débit",
        "Horodatage",
        "i/s",
        "Affichage : Profondeur zéro 3D",
        "Résolution inférieure autorisée",
        "Propriétés",
        "Nom",
        "Ajouter",
        "Utiliser un débit de lecture plus élevé si la vidéo le prend en charge.",
        "Uniquement le champ du haut",
        "Résolution",
        "Impossible de lire l’image vidéo.",
        "Affichage : Zoom",
        "Uniquement le champ du bas",
        "Décalage de temps",
        "In",
        "Emballage d’image",
        "Contenu multimédia hors ligne",
        "Standard",
        "Vidéo",
        "Type de caméra",
        "Déplacer vers le bas",
        "Options de lecture",
        "Options d'interface",
        "Les deux champs",
        "Chemin",
        "Out",
        "Faible latence",
        "Gauche/droite",
        "Taille d'image normale",
        "Aperçu de lecture",
        "Lire la taille de l’image",
        "Chem. source",
        "Paramètre",
        "Afficher plus rapidement les paramètres modifiés durant la lecture.\r\n      Cela peut perturber la lecture en temps réel.",
        "Date d'enregistrement",
        "Nom",
        "Affichage : Défilement vertical",
        "Action",
        "Durée",
        "Haut/bas",
        "Déplacer vers le haut",
        "par",
        "Affichage : Défilement horizontal",
        "Afficher les détails de la lecture",
        "Supprimer",
      };
    }


    /// <summary>
    /// Italian table for language "it". Position alone links each entry to its property, so
    /// inserting or removing a line here shifts every later text onto the wrong property.
    /// </summary>
    static string[] CreateTextArray_it() {
      return new string[] {
        "Sferico",
        "Per migliorare la riproduzione in tempo reale sarà ridotta la risoluzione.",
        "Alta frequenza",
        "Indicatore data/ora",
        "f/s",
        "Schermo: 3D Zero Depth",
        "Consentita risoluzione inferiore",
        "Proprietà",
        "Nome",
        "Aggiungi",
        "Utilizzo di una frequenza di riproduzione maggiore se il video lo supporta.",
        "Solo campo in alto",
        "Risoluzione",
        "Il fotogramma video non può essere letto.",
        "Schermo: Zoom",
        "Solo campo in basso",
        "Differenza orario",
        "In Entrata",
        "Combinazione fotogrammi",
        "Media offline",
        "Standard",
        "Video",
        "Tipo di camera",
        "Sposta giù",
        "Opzioni di riproduzione",
        "Opzioni di interlacciamento",
        "Entrambi i campi",
        "Percorso",
        "In Uscita",
        "Bassa latenza",
        "Sinistra/Destra",
        "Dimensioni immagine normali",
        "Anteprima riproduzione",
        "Dimensioni immagine di riproduzione",
        "Percorso sorgente",
        "Parametro",
        "Mostra più velocemente i parametri modificati durante la riproduzione.\r\n      Questa impostazione può interferire con la riproduzione in tempo reale.",
        "Data di registrazione",
        "Nome",
        "Schermo: Scorrimento verticale",
        "Azione",
        "Durata",
        "Alto/Basso",
        "Sposta su",
        "par",
        "Schermo: Scorrimento orizzontale",
        "Mostra dettagli riproduzione",
        "Rimuovi",
      };
    }


    /// <summary>
    /// Portuguese table for language "pt" with any country code.
    /// </summary>
    static string[] CreateTextArray_pt() {
      return new string[] {
        "Esferico",
        "Para uma melhor reprodução em tempo real, a resolução será reduzida.",
        "Taxa alta",
        "Carimbo de data/hora",
        "f/s",
        "Exibição: 3D Zero Depth",
        "Resolução menor permitida",
        "Propriedades",
        "Nome",
        "Adicionar",
        "Usando uma taxa de reprodução mais alta se o vídeo suportar isso.",
        "Apenas Campo Superior",
        "Resolução",
        "O frame de vídeo não pôde ser lido.",
        "Ecrã: Zoom",
        "Apenas Campo Inferior",
        "Deslocamento de tempo",
        "Em",
        "Empacotamento de frames",
        "Mídia Offline",
        "Padrão",
        "Vídeo",
        "Tipo de câmera",
        "Mover para baixo",
        "Opções de reprodução",
        "Opções de entrelaçamento",
        "Ambos os campos",
        "Caminho",
        "Fora",
        "Baixa latência",
        "Esquerda/Direita",
        "Tamanho normal da imagem",
        "Ver reprodução",
        "Tamanho de imagem de reprodução",
        "Localização de origem",
        "Parâmetro",
        "Mostrar parâmetros modificados durante a reprodução mais rápido.\r\n      Isso pode interferir com a reprodução em tempo real.",
        "Data de gravação",
        "Nome",
        "Exibição: Rolagem vertical",
        "Ação",
        "Duração",
        "Cima/Baixo",
        "Mover para cima",
        "par",
        "Exibição: Rolagem horizontal",
        "Mostrar detalhes de reprodução",
        "Remover",
      };
    }


    /// <summary>
    /// Japanese table for language "ja". Its display entries use a full-width colon after the
    /// display label.
    /// </summary>
    static string[] CreateTextArray_ja() {
      return new string[] {
        "球状",
        "リアルタイム再生を向上するには、解像度を下げてください。",
        "高速",
        "タイムスタンプ",
        "f/s",
        "ディスプレイ：3Dゼロ深度",
        "より低い解像度を許可",
        "プロパティ",
        "名前",
        "追加",
        "ビデオがこれに対応している場合は、高速な再生速度を使用します。",
        "上部フィールドのみ",
        "解像度",
        "ビデオフレームを読み込むことができませんでした。",
        "ディスプレイ：ズーム",
        "下部フィールドのみ",
        "トリムオフセット",
        "イン点",
        "フレーム結合",
        "メディアオフライン",
        "標準",
        "ビデオ",
        "カメラタイプ",
        "下へ移動",
        "再生オプション",
        "インタレースオプション",
        "両方のフィールド",
        "パス",
        "アウト点",
        "低レイテンシー",
        "左/右",
        "標準イメージサイズ",
        "プレビュー再生",
        "イメージサイズ再生",
        "素材パス",
        "パラメーター",
        "高速再生中に変更されたパラメータを表示します。\r\n      これはリアルタイム再生を妨害することがあります。",
        "録画日",
        "名前",
        "ディスプレイ：縦スクロール",
        "アクション",
        "長さ",
        "トップ/ボトム",
        "上へ移動",
        "par",
        "ディスプレイ：横スクロール",
        "詳細を表示して再生",
        "除去",
      };
    }


    /// <summary>
    /// Korean table, returned both for the combined code "kokr" and for language "ko" with any
    /// other country.
    /// </summary>
    static string[] CreateTextArray_kokr() {
      return new string[] {
        "구 형태의",
        "실시간 재생을 더 원활하게 하기 위해 해상도가 줄어듭니다.",
        "높은 속도",
        "시간표시",
        "fps",
        "디스플레이: 3D 제로 깊이",
        "작은 해상도 허용됨",
        "속성",
        "이름",
        "추가",
        "비디오가 이를 지원하는 경우 더 빠른 재생 속도 사용하기",
        "윗면 필드만",
        "해상도",
        "비디오 프레임을 읽을 수 없습니다.",
        "디스플레이: 줌",
        "하단 필드만",
        "시간 오프셋",
        "입력",
        "프레임 패킹",
        "미디어 오프라인",
        "기본",
        "비디오",
        "카메라 유형",
        "아래로 이동",
        "재생 옵션",
        "인터레이스 옵션",
        "양쪽 필드",
        "경로",
        "출력",
        "낮은 대기 시간",
        "왼쪽/오른쪽",
        "일반 이미지 크기",
        "미리보기 재생",
        "재생 이미지 크기",
        "원본 경로",
        "매개변수",
        "재생 중 변경된 매개 변수를 더 빠르게 표시합니다.\r\n      이는 실시간 재생에 방해가 될 수 있습니다.",
        "녹화 일자",
        "이름",
        "디스플레이: 수직 스크롤",
        "작업",
        "기간",
        "위/아래",
        "위로 이동",
        "par",
        "디스플레이: 가로 스크롤",
        "재생 세부 정보 보기",
        "제거",
      };
    }


    /// <summary>
    /// Traditional Chinese table, returned only when the language is "zh" and the country is "TW".
    /// </summary>
    static string[] CreateTextArray_zhtw() {
      return new string[] {
        "球面",
        "為了更好的實時播放，解析度將會降低。",
        "高速率",
        "時間戳記",
        "幀/秒",
        "顯示: 3D 零深度",
        "允許較小的解析度",
        "屬性",
        "名稱",
        "新增",
        "如果影片支援，則使用更高的播放速率。",
        "僅上半幀",
        "解析度",
        "無法讀取視訊畫格。",
        "顯示：縮放",
        "只有底部欄位",
        "時間偏移",
        "開始",
        "幀封裝",
        "媒體離線",
        "標準",
        "視訊",
        "相機類型",
        "下移",
        "播放選項",
        "交錯選項",
        "兩側欄位",
        "路徑",
        "結束",
        "低延遲",
        "左/右",
        "正常圖像大小",
        "預覽播放",
        "回放圖像大小",
        "來源路徑",
        "參數",
        "在播放期間快速顯示已更改的參數。\r\n      這可能會干擾實時播放。",
        "錄影日期",
        "名稱",
        "顯示：垂直捲軸",
        "動作",
        "時間長度",
        "上/下",
        "向上移動",
        "par",
        "顯示: 水平捲軸",
        "顯示播放詳細資料",
        "移除",
      };
    }


    /// <summary>
    /// Simplified Chinese table, returned for "zh" with country "CN" or with any country other than
    /// "TW". Entry 44 is spelled out in Chinese, whereas the other tables keep "par".
    /// </summary>
    static string[] CreateTextArray_zhcn() {
      return new string[] {
        "球形",
        "为了更好的实时播放，解析度将会降低。",
        "高速率",
        "时间戳",
        "帧/秒",
        "显示：3D零深度",
        "允许较小的分辨率",
        "属性",
        "名称",
        "添加",
        "如果视频支持此功能，则使用更高的播放速率。",
        "仅上半帧",
        "分辨率",
        "无法读取视频帧。",
        "显示：缩放",
        "仅底部字段",
        "时间偏移",
        "剪切开始位置",
        "帧包装",
        "媒体离线",
        "标准",
        "视频",
        "相机类型",
        "下移",
        "播放选项",
        "交错选项",
        "两侧场",
        "路径",
        "剪切结束位置",
        "低延迟",
        "左/右",
        "正常图像大小",
        "预览播放",
        "回放图像大小",
        "源路径",
        "参数",
        "在播放期间快速显示已更改的参数。\r\n      这可能会干扰实时播放。",
        "录影日期",
        "名称",
        "显示：垂直滚动",
        "动作",
        "时长",
        "上/下",
        "向上移动",
        "像素宽高比",
        "显示：水平滚动",
        "显示播放详细资料",
        "删除",
      };
    }


    /// <summary>
    /// Turkish table for language "tr".
    /// </summary>
    static string[] CreateTextArray_tr() {
      return new string[] {
        "Küresel",
        "Daha iyi bir gerçek zamanlı oynatma için çözünürlük düşürülecektir.",
        "Yüksek hız",
        "Zaman Damgası",
        "fps",
        "Görüntüleme: 3D Sıfır Derinlik",
        "Daha düşük çözünürlük izin verilir",
        "Özellikler",
        "Adı",
        "Ekle",
        "Video bunu destekliyorsa daha yüksek bir oynatma hızı kullanarak.",
        "Sadece üst alan",
        "Çözünürlük",
        "Video karesi okunamadı.",
        "Görüntüleme: Yakınlaştırma",
        "Sadece Alt Alan",
        "Zaman Farkı",
        "Giriş",
        "Kare Paketleme",
        "Medya Çevrimdışı",
        "Standart",
        "Video",
        "Kamera Tipi",
        "Aşağı taşı",
        "Oynatma seçenekleri",
        "Örgü seçenekleri",
        "Her İki Alan",
        "Yol",
        "Son",
        "Düşük gecikme",
        "Sol/Sağ",
        "Normal Görüntü Boyutu",
        "Önizleme Oynatma",
        "Oynatma Görüntü Boyutu",
        "Kaynak Yolu",
        "Parametre",
        "Oynatma sırasında değiştirilen parametreleri daha hızlı göster.\r\n      Bu gerçek zamanlı oynatmayı engelleyebilir.",
        "Kayıt tarihi",
        "Adı",
        "Görüntüleme: Dikey Kaydırma",
        "Eylem",
        "Süre",
        "Üst/Alt",
        "Yukarı Taşı",
        "par",
        "Gösterim: Yatay Kaydırma",
        "Oynatma ayrıntılarını göster",
        "Kaldır",
      };
    }


    /// <summary>
    /// Russian table for language "ru".
    /// </summary>
    static string[] CreateTextArray_ru() {
      return new string[] {
        "Сферический",
        "Для более качественного воспроизведения в режиме реального времени разрешение будет снижено.",
        "Высокая скорость",
        "Метка времени",
        "к/с",
        "Дисплей: 3D Нулевая глубина",
        "Допустимое меньшее разрешение",
        "Свойства",
        "Имя",
        "Добавить",
        "Использование более высокой скорости воспроизведения, если это поддерживается видео.",
        "Только верхнее поле",
        "Разрешение",
        "Не удалось прочитать кадр видео.",
        "Отображение: Масштабирование",
        "Только нижнее поле",
        "Смещение времени",
        "Вход",
        "Формирование кадров",
        "Носитель офлайн",
        "Стандартный",
        "Видео",
        "Тип камеры",
        "Переместить вниз",
        "Параметры воспроизведения",
        "Параметры интерлейса",
        "Оба поля",
        "Путь",
        "Конец",
        "Низкая задержка",
        "Лево/Право",
        "Обычный размер изображения",
        "Предварительный просмотр",
        "Размер воспроизводимого изображения",
        "Исходный путь",
        "Параметр",
        "Показывать измененные параметры во время воспроизведения быстрее.\r\n      Это может повлиять на воспроизведение в режиме реального времени.",
        "Дата записи",
        "Имя",
        "Дисплей: Вертикальная прокрутка",
        "Действие",
        "Продолжительность",
        "Верх/Низ",
        "Переместить вверх",
        "par",
        "Отображение: Горизонтальная прокрутка",
        "Показать детали воспроизведения",
        "Удалить",
      };
    }


    /// <summary>
    /// Swedish table for language "sv".
    /// </summary>
    static string[] CreateTextArray_sv() {
      return new string[] {
        "Sfärisk",
        "För en bättre realtidsuppspelning kommer upplösningen att minskas.",
        "Hög hastighet",
        "Tidsstämpel",
        "b/s",
        "Visa: 3D-noll-djup",
        "Mindre upplösning tillåten",
        "Egenskaper",
        "Namn",
        "Lägg till",
        "Använder en högre uppspelningshastighet om videon stöder detta.",
        "Endast övre fältet",
        "Upplösning",
        "Videobilden kunde inte läsas.",
        "Visa: Zooma",
        "Endast nedre fältet",
        "Tidsavvikelse",
        "In",
        "Ram Packning",
        "Media offline",
        "Standard",
        "Video",
        "Kameratyp",
        "Flytta ner",
        "Uppspelningsalternativ",
        "Växelvävning alternativ",
        "Båda fälten",
        "Sökväg",
        "Ut",
        "Låg latens",
        "Vänster/Höger",
        "Normal bildstorlek",
        "Förhandsgranskning",
        "Visningsbildstorlek",
        "Källsökväg",
        "Parameter",
        "Visa ändrade parametrar snabbare under uppspelning.\r\n      Detta kan störa realtidsuppspelningen.",
        "Inspelningsdatum",
        "Namn",
        "Visa: Vertikal scrollning",
        "Åtgärd",
        "Varaktighet",
        "Översta/Nedersta",
        "Flytta upp",
        "par",
        "Visa: Horisontell scrollning",
        "Visa uppspelningsdetaljer",
        "Ta bort",
      };
    }


    /// <summary>
    /// Norwegian table, shared by the language codes "no", "nn" and "nb".
    /// </summary>
    static string[] CreateTextArray_no() {
      return new string[] {
        "Sfærisk",
        "For bedre sanntidsavspilling vil oppløsningen bli redusert.",
        "Høy hastighet",
        "Tidsstempel",
        "b/s",
        "Vis: 3D Null Dybde",
        "Mindre oppløsning tillatt",
        "Egenskaper",
        "Navn",
        "Legg til",
        "Bruk en høyere avspillingshastighet hvis videoen støtter dette.",
        "Kun øvre felt",
        "Oppløsning",
        "Video-rammen kunne ikke leses.",
        "Vis: Zoom",
        "Kun nedre felt",
        "Tidsforskjell",
        "Inn",
        "Rammepakking",
        "Medier frakoblet",
        "Standard",
        "Video",
        "Kameratype",
        "Flytt ned",
        "Avspillingsalternativer",
        "Interlacing alternativer",
        "Begge felt",
        "Filsti",
        "Ut",
        "Lav latens",
        "Venstre/Høyre",
        "Normal bildestørrelse",
        "Forhåndsvisning av avspilling",
        "Størrelse på avspillingsbilde",
        "Kildebane",
        "Parameter",
        "Vis endrede parametere raskere under avspilling.\r\n      Dette kan forstyrre sanntidsavspillingen.",
        "Innspillingsdato",
        "Navn",
        "Vis: Vertikal rulling",
        "Handling",
        "Varighet",
        "Toppen/Bunnen",
        "Flytt opp",
        "par",
        "Vis: Horisontal rulling",
        "Vis avspillingsdetaljer",
        "Fjern",
      };
    }


    /// <summary>
    /// Danish table for language "da".
    /// </summary>
    static string[] CreateTextArray_da() {
      return new string[] {
        "Sfærisk",
        "Til en bedre realtidsspilning vil opløsningen blive reduceret.",
        "Høj hastighed",
        "Tidsstempel",
        "b/s",
        "Vis: 3D Nul Dybde",
        "Mindre opløsning tilladt",
        "Egenskaber",
        "Navn",
        "Tilføj",
        "Brug en højere afspilningshastighed, hvis videoen understøtter dette.",
        "Kun øverste felt",
        "Opløsning",
        "Video frame kunne ikke læses.",
        "Vis: Zoom",
        "Kun nederste felt",
        "Tidsforskel",
        "I",
        "Billedpakning",
        "Medie offline",
        "Standard",
        "Video",
        "Kameratype",
        "Flyt ned",
        "Afspilningsindstillinger",
        "Interlace indstillinger",
        "Begge felter",
        "Sti",
        "Ud",
        "Lav latenstid",
        "Venstre/Højre",
        "Normal billedstørrelse",
        "Forhåndsvisning af afspilning",
        "Afspilningsbilledets størrelse",
        "Kilde sti",
        "Parameter",
        "Vis ændrede parametre hurtigere under afspilning.\r\n      Dette kan forstyrre realtidsspilningen.",
        "Optagelsesdato",
        "Navn",
        "Vis: Lodret rulning",
        "Handling",
        "Varighed",
        "Top/Bund",
        "Flyt op",
        "par",
        "Vis: Vandret rulning",
        "Vis afspilningsdetaljer",
        "Fjern",
      };
    }


    /// <summary>
    /// Finnish table for language "fi".
    /// </summary>
    static string[] CreateTextArray_fi() {
      return new string[] {
        "Pallo",
        "Paremman reaaliaikaisen toiston saavuttamiseksi resoluutiota pienennetään.",
        "Korkea nopeus",
        "Aikaleima",
        "k/s",
        "Näyttö: 3D-nollasyvyys",
        "Pienempi resoluutio sallittu",
        "Ominaisuudet",
        "Nimi",
        "Lisää",
        "Käytä korkeampaa toistonopeutta, jos video tukee sitä.",
        "Vain yläkenttä",
        "Tarkkuus",
        "Videokuvaa ei voitu lukea.",
        "Näyttö: Zoomaus",
        "Vain alakenttä",
        "Aikasiirto",
        "Sisään",
        "Kehyspakkaus",
        "Media offline",
        "Standardi",
        "Video",
        "Kameratyyppi",
        "Siirrä alas",
        "Toistoasetukset",
        "Peittovaihtoehdot",
        "Molemmat kentät",
        "Polku",
        "Ulos",
        "Matala latenssi",
        "Vasen/Oikea",
        "Tavallisen kuvan koko",
        "Esikatselu toisto",
        "Toiston kuvan koko",
        "Lähdetiedoston polku",
        "Parametri",
        "Näytä muuttuneet parametrit nopeammin toistettaessa.\r\n      Tämä voi häiritä reaaliaikaista toistoa.",
        "Tallennuspäivä",
        "Nimi",
        "Näyttö: Pystysuuntainen vieritys",
        "Toiminto",
        "Kesto",
        "Ylä/Osa",
        "Siirrä ylös",
        "par",
        "Näyttö: Vaakasuuntainen vieritys",
        "Näytä toistojen yksityiskohdat",
        "Poista",
      };
    }


    #region NULL
    /// <summary>
    /// Builds a placeholder table so each property shows which index it reads. For example, the
    /// property at index 5 returns "?5?". The fixed count of 48 must equal the number of
    /// properties, or the last ones would index past the end of this array.
    /// </summary>
    static string[] CreateTextArray_NULL() {
      // Fix to show identifiers in editor
      string[] map = new string[48];
      // The loop fills index 0 through 47, matching the highest index read by the properties.
      for (int i=0; i<48; i++) {
        // The marker wraps the number in question marks so it stands out among real texts; index
        // 12 becomes "?12?".
        map[i] = string.Format("?{0}?", i);
      }
      return map;
    }
    #endregion


    /// <summary>
    /// Central access point for all properties. The first read runs the language selection once;
    /// later reads return the cached array without checking the language again.
    /// </summary>
    static string[] TextArray {
      get {
        // A null field means no table has been chosen yet. CreateTextArray always returns a new
        // array, so after this assignment the field is no longer null.
        if (mTextArray == null) {
          mTextArray = CreateTextArray();
        }
        return mTextArray;
      }
    }


    /// <summary>
    /// Each property reads one fixed index of the cached table; this one reads 0. The first
    /// property read from anywhere triggers the table choice. DebuggerStepThrough makes the
    /// debugger step over these one-line getters instead of into them.
    /// </summary>
    public static string Txt_Standard_Spherical_CD6A37021495431BB3AE04D6B2DC28EC {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[0]; }
    }


    /// <summary>
    /// Reads index 1, the note that resolution will be reduced for real-time playback. It is the
    /// tooltip paired with the button text at index 6.
    /// </summary>
    public static string Txt_ToolTip_SmallerResolutionPermitted_CAB05B0E123B4E2FBC9016860ECED674 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[1]; }
    }


    /// <summary>
    /// Button label at index 2; its longer explanation is the tooltip at index 10.
    /// </summary>
    public static string Txt_Button_HighRate_7E9CE20FF4034E7B9E84FC75EA1511FF {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[2]; }
    }


    public static string Txt_Standard_TimeStamp_B466181097E9459DAE70D2CAD6F7F6A1 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[3]; }
    }


    /// <summary>
    /// Frame rate unit at index 4. The abbreviation differs between tables, so callers should not
    /// compare it with a fixed string.
    /// </summary>
    public static string Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[4]; }
    }


    public static string Txt_ListOption_Display3DZeroDepth_B3B48A1EA13749978EAF0F5072CF0733 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[5]; }
    }


    public static string Txt_Button_SmallerResolutionPermitted_76C3DA2314674FDFBBFD74E23CF4AA40 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[6]; }
    }


    public static string Txt_Button_Properties_2271A02442BB41B3A42E7A0F15269FF3 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[7]; }
    }


    /// <summary>
    /// Reads index 8. A separate property at index 38 returns the same word in the English table,
    /// so each use can get its own translation.
    /// </summary>
    public static string Txt_Status_Name_7422BD323035441BA283237680AD7490 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[8]; }
    }


    public static string Txt_Button_Add_BEE54634A36D465A80F5B2D9C795CAD4 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[9]; }
    }


    /// <summary>
    /// Reads index 10, the sentence about using a higher playback rate when the video supports it.
    /// </summary>
    public static string Txt_ToolTip_HighRate_8D4D7C3B9DCA4395B09213C7E3EE99FD {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[10]; }
    }


    public static string Txt_ListOption_OnlyTopField_C45F0840129C45408D34CADA02BDF8EE {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[11]; }
    }


    public static string Txt_Status_Resolution_BF1E38441A4D4253B5CFC048356DDA65 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[12]; }
    }


    /// <summary>
    /// Reads index 13, the message shown when a video frame cannot be read.
    /// </summary>
    public static string Txt_Dialog_VidFrameCouldNotRead_EB9A074B15C9463EAFDF151FF027E776 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[13]; }
    }


    public static string Txt_ListOption_DisplayZoom_F65F104D50AF4254AD3FFEE06F8ADDF2 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[14]; }
    }


    public static string Txt_ListOption_OnlyBottomField_26F9EB502BE64C2BA34110EAD274C9EA {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[15]; }
    }


    public static string Txt_Standard_TimeOffset_8B3BEE51905940B1AAA2BA810B375DA0 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[16]; }
    }


    /// <summary>
    /// Reads index 17, the start marker text, which the English table gives as "In". Its
    /// counterpart, the end marker, is at index 28.
    /// </summary>
    public static string Txt_Status_CutIn_21D24A5643A749AA8D99F25D0490445B {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[17]; }
    }


    public static string Txt_Standard_FramePacking_05864B5BA0B94E3D89857FE925953FF8 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[18]; }
    }


    /// <summary>
    /// Reads index 19, the offline media status text.
    /// </summary>
    public static string Txt_Status_MediaOffline_D54C135DC7BB4159B49217B63F103F86 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[19]; }
    }


    public static string Txt_Standard_Standard_AB85AE5EDEC5493DABE94B3D32F938A7 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[20]; }
    }


    public static string Txt_Standard_Video_E9C76B6CD0434423ACA2B80B98C529CC {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[21]; }
    }


    public static string Txt_Standard_CameraType_7A2A966E456841B7AD47B7129D30E0B6 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[22]; }
    }


    public static string Txt_Button_MoveDown_824FC97166964660891CA1E713D2B43D {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[23]; }
    }


    public static string Txt_Standard_PlaybackOptions_6CB29176E4B54F0A8DF3A3636BFCF92F {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[24]; }
    }


    public static string Txt_Standard_InterlaceOptions_CE42F07A034C4560A1164E43B4B25DAA {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[25]; }
    }


    public static string Txt_ListOption_BothFields_E465A07EC58643D0BA0E8C1D223BB79A {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[26]; }
    }


    public static string Txt_Status_Path_A9B5DE7FC4F04387B6610AC00C8741E3 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[27]; }
    }


    /// <summary>
    /// Reads index 28, the end marker text paired with the start marker at index 17.
    /// </summary>
    public static string Txt_Status_CutOut_788B2384E756456480D5579D4236E5EA {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[28]; }
    }


    public static string Txt_Button_LowLatency_ACD09884A79A4AD995B94C5A0290F9C2 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[29]; }
    }


    public static string Txt_Standard_Left_Right_EE80BD8D831D431692F6275561A356FF {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[30]; }
    }


    /// <summary>
    /// Reads index 31. Despite the property name, every table at this index holds the normal image
    /// size text.
    /// </summary>
    public static string Txt_Status_PauseImageSize_A6098D93CB0E459EB37F216CCCC3C6A1 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[31]; }
    }


    public static string Txt_Status_PreviewPlayback_AF486C9C7976476B8361C3E336988867 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[32]; }
    }


    /// <summary>
    /// Reads index 33, the playback image size text, shown next to the normal image size at index
    /// 31.
    /// </summary>
    public static string Txt_Status_PlaybackImageSize_C0BC0F9F2B154C17AA3AA148C3475344 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[33]; }
    }


    public static string Txt_Status_SourcePath_34E9B0A06A5847A9A765DDABC0FCEBE9 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[34]; }
    }


    public static string Txt_Standard_Parameter_27C394A11E8844B79AD0297DA5FE3B18 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[35]; }
    }


    /// <summary>
    /// Reads index 36, the two-line text that starts with a line break and indentation. It is the
    /// tooltip for the button label at index 29.
    /// </summary>
    public static string Txt_ToolTip_LowLatency_73E564A7B93D4A35863F2A331E3ACF8E {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[36]; }
    }


    public static string Txt_Standard_RecordingDate_AA33CFA8F59F45EFA85F8A712692682F {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[37]; }
    }


    /// <summary>
    /// Reads index 38, the second entry that holds the English word "Name"; it is independent of
    /// index 8.
    /// </summary>
    public static string Txt_Standard_Name_BE7F93AB276A459B884F5EA84A03EE24 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[38]; }
    }


    public static string Txt_ListOption_DisplayVerticalScroll_D2D277B32A714B19A2C016005D263EC9 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[39]; }
    }


    public static string Txt_Standard_Action_B9AC41BBA4A04828962B0BD91CC1E407 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[40]; }
    }


    public static string Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[41]; }
    }


    public static string Txt_Standard_Top_Bottom_E6FF3BCCC4CC445DBE42DF13D15C4146 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[42]; }
    }


    public static string Txt_Button_MoveUp_E71CB7D7492C4EEEAEA80A582443FA1C {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[43]; }
    }


    /// <summary>
    /// Reads index 44. Most tables keep the abbreviation unchanged, while the Simplified Chinese
    /// table spells it out.
    /// </summary>
    public static string Txt_Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[44]; }
    }


    public static string Txt_ListOption_DisplayHorizontalScroll_EAD3C3ED59584E5F8AFC33321A8A863C {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[45]; }
    }


    public static string Txt_Button_PlaybackShowDetails_E6EEE0EE53164B6AABF1FB53681D0F46 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[46]; }
    }


    /// <summary>
    /// Reads index 47, the highest index used. Any table with fewer than 48 entries fails here with
    /// an index out of range exception.
    /// </summary>
    public static string Txt_Button_Remove_6F2D16F80F5F420CB35B0BDFA5141B78 {
      [System.Diagnostics.DebuggerStepThrough]
      get { return TextArray[47]; }
    }
  }
} // end of namespace melveLia.MedullaClr.MediaClr.FormControls
