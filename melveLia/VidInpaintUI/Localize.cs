namespace melveLia.VidInpaintUI {
  /// <summary>
  /// The user interface texts of the inpainting controls (English).
  /// </summary>
  public static class Localize {
    /// <summary>
    /// Null until a text is first read. It then holds the English texts for the rest of the
    /// process.
    /// </summary>
    static string[] mTextArray;

    /// <summary>
    /// Every property below reads through here, so the first property read builds the whole array
    /// at once.
    /// </summary>
    static string[] TextArray {
      get {
        if (mTextArray == null)
          mTextArray = CreateTextArray_en();
        return mTextArray;
      }
    }

    /// <summary>
    /// Position is the only link between a text and its property: the entry at index i is what the
    /// property reading TextArray[i] returns. Inserting or removing an entry moves every later text
    /// onto the wrong property without any error. New texts therefore go at the end, each with a
    /// new property reading the next index. The array holds 112 entries, indices 0 to 111. A
    /// property reading 112 or beyond would throw IndexOutOfRangeException on first use.
    /// </summary>
    static string[] CreateTextArray_en() {
      return new string[] {
      "Apply",
      "Cancel",
      "Teach in",
      "All videos",
      "Only sub timelines",
      "Adjust",
      "Color fill in",
      "Keep",
      "Pixel tracking",
      "Simple color fill in",
      "Stamping",
      "Add",
      "All data from entire layers",
      "Apply",
      "Attributes",
      "Backward tracking until mark",
      "Backward tracking",
      "Block size",
      "Bold",
      "Clear",
      "Close",
      "Color",
      "Contour",
      "Cut in",
      "Cut out",
      "Decrease",
      "Depth",
      "Disable",
      "Duration",
      "Empty list",
      "Enable",
      "Encryption",
      "Event",
      "Exposure",
      "File name",
      "Files",
      "Filling",
      "Filter criteria",
      "Filter",
      "Forward tracking until mark",
      "Forward tracking",
      "Horizontal",
      "Hour",
      "Hours",
      "Increase",
      "Information",
      "Inner work area",
      "Key frames",
      "Layers",
      "Loading",
      "Location",
      "Mask",
      "Media encoder settings",
      "Media exported",
      "Method",
      "Minute",
      "Minutes",
      "Mosaic",
      "Name",
      "No profiles",
      "Now",
      "Opacity",
      "Paint",
      "Paste",
      "Profile",
      "Refocus object",
      "Remove",
      "Rotation",
      "Scale",
      "Scenes to examine",
      "Scenes",
      "Second",
      "Seconds",
      "Smoothing",
      "Source media",
      "Start or stop object tracking",
      "Start",
      "Status verified online",
      "Status",
      "Symbol",
      "Thickness",
      "Time code",
      "Time stamp",
      "Vertical",
      "Video",
      "Visible",
      "Remaining time",
      "Total",
      "AI duration",
      "AI ratio",
      "AI human",
      "Detected objects",
      "Detections",
      "Layers added by AI",
      "Made by humans",
      "Mosaic block size",
      "Object horizontal scale",
      "Object rotation",
      "Object scale",
      "Object vertical scale",
      "Objects",
      "Project folder",
      "Project name",
      "Radius",
      "Settings",
      "Stepping",
      "Create timeline with the AI",
      "Line or draw mode",
      "Object tracking by following",
      "Object tracking with motion tracker",
      "Rotate 90° counterclockwise",
      "Rotate 90° clockwise"
      };
    }

    /// <summary>
    /// Indices 0 to 2 are button captions. Index 0 and index 13 both read Apply in English but are
    /// separate entries, so another language can word them differently.
    /// </summary>
    public static string Button_Apply_3D0AAE71926146EE9E1381A98E6915C1 { get { return TextArray[0]; } }
    public static string Button_Cancel_689B830B3168400789A26FCD30F786E5 { get { return TextArray[1]; } }
    public static string Button_TeachIn_FCD13BFE5F7D478FBB8029CC6859A401 { get { return TextArray[2]; } }
    /// <summary>
    /// Indices 3 and 4 are check box captions.
    /// </summary>
    public static string Checkbox_AllVideos_222F56A7114446BFAF9B7C11B2D43751 { get { return TextArray[3]; } }
    public static string Checkbox_OnlySubTimelines_AAE5BAB9F6394613B65C62A9169BCFDC { get { return TextArray[4]; } }
    /// <summary>
    /// Indices 5 to 10 are entries of an option list, from Adjust at 5 to Stamping at 10.
    /// </summary>
    public static string ListOption_Adjust_C0C5145EB38E473A86D8B3BCB905E2CD { get { return TextArray[5]; } }
    public static string ListOption_ColorFillIn_C84DC701E23D4B41A43F33EBE3FB94F0 { get { return TextArray[6]; } }
    public static string ListOption_Keep_05A33520022F40DDAD55FC3D75332511 { get { return TextArray[7]; } }
    public static string ListOption_PixelTracking_0B5669D481BE48C5AB9CC7000B410D61 { get { return TextArray[8]; } }
    public static string ListOption_SimpleColorFillIn_61AA3799C7F84958B66991924041E7BB { get { return TextArray[9]; } }
    public static string ListOption_Stamping_2CFBE61134BF4301A106A718AFFF998A { get { return TextArray[10]; } }
    /// <summary>
    /// Indices 11 to 85 are general words shared by the controls, from Add at 11 to Visible at 85.
    /// </summary>
    public static string Standard_Add_39E584DE69324958882FD2BC9D68FDB1 { get { return TextArray[11]; } }
    public static string Standard_AllDataFromEntireLayers_5BC042A919634E748D8CD1517EF3B734 { get { return TextArray[12]; } }
    /// <summary>
    /// This is kept apart from the button caption at index 0 even though the English text is the
    /// same.
    /// </summary>
    public static string Standard_Apply_D82A015C250E469489DE968EDE325776 { get { return TextArray[13]; } }
    public static string Standard_Attributes_7820ABAF769945498F8F4B3E0E8A7AEA { get { return TextArray[14]; } }
    /// <summary>
    /// This entry and the next share a prefix, and the longer text comes first. Swapping the two
    /// entries would swap the texts on screen with no error. The same holds for the forward pair at
    /// 39 and 40 and for the scene pair at 69 and 70.
    /// </summary>
    public static string Standard_BackwardTrackingUntilMark_86F38E1E0B994CE89C1A67E2542EB7E6 { get { return TextArray[15]; } }
    public static string Standard_BackwardTracking_10C1910521AC47F0A2ADA1451C7D8171 { get { return TextArray[16]; } }
    public static string Standard_BlockSize_A28B6D1E43E34C098891D97DE24F9781 { get { return TextArray[17]; } }
    public static string Standard_Bold_A737A4F2B3FD46E3803DE7976A127E47 { get { return TextArray[18]; } }
    public static string Standard_Clear_65504EB460A9442AACB5996F4A178A44 { get { return TextArray[19]; } }
    public static string Standard_Close_E68A467D7E834CF7A9E93CDC59550438 { get { return TextArray[20]; } }
    public static string Standard_Color_DC420FC48EFC4911B1074A0DBB356FC4 { get { return TextArray[21]; } }
    public static string Standard_Contour_D45B0BA98D764665B380AC46486F3959 { get { return TextArray[22]; } }
    public static string Standard_CutIn_72C5D6BB49A244BD9E2F575EAF4D7376 { get { return TextArray[23]; } }
    public static string Standard_CutOut_32923490FF014936B6805372BAD108E5 { get { return TextArray[24]; } }
    public static string Standard_Decrease_B31496E1A4644A06B55F48F24037DE08 { get { return TextArray[25]; } }
    public static string Standard_Depth_9DEEA8309540411783AABC48062396BC { get { return TextArray[26]; } }
    public static string Standard_Disable_D1B663DADED04C148425AA50BB7462B6 { get { return TextArray[27]; } }
    public static string Standard_Duration_7B3E9B1EF8BE4F6CA095EF92397CD918 { get { return TextArray[28]; } }
    public static string Standard_EmptyList_6136242C2F3F43CBA276F300CD3BF451 { get { return TextArray[29]; } }
    public static string Standard_Enable_570F74594A184DEEA0DBB8E11722CA0B { get { return TextArray[30]; } }
    public static string Standard_Encryption_586C85400DFB476391D7C90BBFAD4A09 { get { return TextArray[31]; } }
    public static string Standard_Event_D7B716811C17446682AA97C19AAD3A04 { get { return TextArray[32]; } }
    public static string Standard_Exposure_E4151966684E42B9AD41990707D24C93 { get { return TextArray[33]; } }
    public static string Standard_FileName_87530FC133FF4EA7A604C20564332190 { get { return TextArray[34]; } }
    public static string Standard_Files_743DB78C3F994DCE91AF3F2D7D4D6C89 { get { return TextArray[35]; } }
    public static string Standard_Filling_63054E73E60E4314A9A4138742AA7612 { get { return TextArray[36]; } }
    public static string Standard_FilterCriteria_839DF63BCF0D41FFB3E5163BAD4B1B1E { get { return TextArray[37]; } }
    public static string Standard_Filter_8467DA1283FC4E38956CF9556FC86F6C { get { return TextArray[38]; } }
    public static string Standard_ForwardTrackingUntilMark_98AD016A0E72455CA37E86EE7FD11A46 { get { return TextArray[39]; } }
    public static string Standard_ForwardTracking_D7C97AD5A92C457EA7084B4D21804A30 { get { return TextArray[40]; } }
    public static string Standard_Horizontal_A082A2C6F1194E169DAC4BF7A6255398 { get { return TextArray[41]; } }
    /// <summary>
    /// Singular and plural are separate entries, Hour at 42 and Hours at 43, so a caller can pick
    /// the form by count (1 gives Hour, 2 gives Hours). Minute and Minutes at 55 and 56, and Second
    /// and Seconds at 71 and 72, follow the same rule.
    /// </summary>
    public static string Standard_Hour_171C1EEEFB464B29B1B7E23B2E71FB0B { get { return TextArray[42]; } }
    public static string Standard_Hours_721F3497ADE44A7AB3523B88CE4054CD { get { return TextArray[43]; } }
    public static string Standard_Increase_950D690873EC4169BC12565881AA060B { get { return TextArray[44]; } }
    public static string Standard_Information_48E4A228109549079B216C24235CDBCB { get { return TextArray[45]; } }
    public static string Standard_InnerWorkArea_A4AB43C8385E4914A6A1C443A1ACAADC { get { return TextArray[46]; } }
    public static string Standard_Keyframes_AA4CB5212F7843B78471472A44C0A9CB { get { return TextArray[47]; } }
    public static string Standard_Layers_6FC97B4E45074CB5B21CAF9B8DA88C57 { get { return TextArray[48]; } }
    public static string Standard_Loading_D02B5EA59FCD455D8D266AE89B3FBACE { get { return TextArray[49]; } }
    public static string Standard_Location_970F65C77481449695483C34CDFC974E { get { return TextArray[50]; } }
    public static string Standard_Mask_6F858F60F2814EE1888DE26C6D0B029B { get { return TextArray[51]; } }
    public static string Standard_MediaEncoderSettings_7B721541D27E462FA3C73832463A13E4 { get { return TextArray[52]; } }
    public static string Standard_MediaExported_1195AFAE6AB248B8B87DF64E88903D61 { get { return TextArray[53]; } }
    public static string Standard_Method_D899095CDE41426AB85B16F6C8CF474D { get { return TextArray[54]; } }
    public static string Standard_Minute_CA0DD9D14A924840B9B872D500E64A23 { get { return TextArray[55]; } }
    public static string Standard_Minutes_C09C9A72463E4725A42FA55CE5E27C67 { get { return TextArray[56]; } }
    public static string Standard_Mosaic_E9C0EDEC71BB48D08887B03113710863 { get { return TextArray[57]; } }
    public static string Standard_Name_BE7F93AB276A459B884F5EA84A03EE24 { get { return TextArray[58]; } }
    public static string Standard_NoProfiles_311CE4BEEC534A03BAF65DA429BFB544 { get { return TextArray[59]; } }
    public static string Standard_Now_C098C9387F7E4B158C785001BD3C7086 { get { return TextArray[60]; } }
    public static string Standard_Opacity_3484EAC1919E4BA08396795DC94779A0 { get { return TextArray[61]; } }
    public static string Standard_Paint_983C3C7EC43D4A21BBA07AA98BDB45E8 { get { return TextArray[62]; } }
    public static string Standard_Paste_1EEC6E13681648DD821A6B7D2B922080 { get { return TextArray[63]; } }
    public static string Standard_Profile_C5ED4D0ED6C14A00A88CB7ADC6580E9B { get { return TextArray[64]; } }
    public static string Standard_RefocusObject_40467446FCA34843AD85F701677CF0CC { get { return TextArray[65]; } }
    public static string Standard_Remove_3DDAC17A241345E58731F412F10AD694 { get { return TextArray[66]; } }
    public static string Standard_Rotation_10AA8872474E42A88540E96CBBEC7A9A { get { return TextArray[67]; } }
    public static string Standard_Scale_979AC8E85E5C4A3C9F3CA3A2B8AA8838 { get { return TextArray[68]; } }
    public static string Standard_ScenesToExamine_7FA826ECDA2849E6A21ADBB3AA7CD4B5 { get { return TextArray[69]; } }
    public static string Standard_Scenes_D525121C04B841389EAA97FDB6D7FC8D { get { return TextArray[70]; } }
    public static string Standard_Second_0FD6A1EF14D848938C71667E9B701285 { get { return TextArray[71]; } }
    public static string Standard_Seconds_C718CD2A854F43A689D0C847F44950FF { get { return TextArray[72]; } }
    public static string Standard_Smoothing_CCE78A6C63F54FAD8DF5BA400FC95720 { get { return TextArray[73]; } }
    public static string Standard_SourceMedia_C29D1A5AACA34F088AAAE66367DCFD30 { get { return TextArray[74]; } }
    public static string Standard_StartOrStopObjectTracking_49A4B345C78144AEB05EC17739030610 { get { return TextArray[75]; } }
    public static string Standard_Start_CD4A9B7CACE1491B8CAFB1420A95B887 { get { return TextArray[76]; } }
    /// <summary>
    /// Index 77 is a separate text from the plain Status at index 78. The two must not be merged,
    /// since each property reads its own index.
    /// </summary>
    public static string Standard_StatusVerifiedOnline_FFA6CA554616420D841F9EEEAD714936 { get { return TextArray[77]; } }
    public static string Standard_Status_A950FA1E6B1F48F19B370BD6E4FB4C78 { get { return TextArray[78]; } }
    public static string Standard_Symbol_9A6254A0814C45FBA545F63AD8BC8A14 { get { return TextArray[79]; } }
    public static string Standard_Thickness_6BC964ED33BC4F46AF1FE7E09EF7B310 { get { return TextArray[80]; } }
    public static string Standard_TimeCode_F6F41AFEF0964495A907753D4C5CDC55 { get { return TextArray[81]; } }
    public static string Standard_TimeStamp_B466181097E9459DAE70D2CAD6F7F6A1 { get { return TextArray[82]; } }
    public static string Standard_Vertical_EDC3F84715B5498FB1CDDF3305524670 { get { return TextArray[83]; } }
    public static string Standard_Video_E9C76B6CD0434423ACA2B80B98C529CC { get { return TextArray[84]; } }
    public static string Standard_Visible_65AF643AD5D7455F8E034123C0D59D19 { get { return TextArray[85]; } }
    /// <summary>
    /// Indices 86 and 87 are status texts.
    /// </summary>
    public static string Status_RemainingTime_26BE07F9EC80487997C2DFC962FCA645 { get { return TextArray[86]; } }
    public static string Status_Total_34E20148AA6D4B56B1F4D52E89D92E14 { get { return TextArray[87]; } }
    /// <summary>
    /// Indices 88 to 106 are titles. Three of them, at 88 to 90, start with AI and sit next to each
    /// other, so their order matters just as the shared-prefix pairs do.
    /// </summary>
    public static string Title_AIDuration_B2DF0437CA7F428181AABE270686818C { get { return TextArray[88]; } }
    public static string Title_AIRatio_C8C191E0EC2C4E38A457EB5EFA1C541F { get { return TextArray[89]; } }
    public static string Title_AI_Human_72204BC90ED2461293E594BF34117781 { get { return TextArray[90]; } }
    public static string Title_DetectedObjects_69965A07925246D49DB854444E48861C { get { return TextArray[91]; } }
    public static string Title_Detections_7987CFA24ABC46189C00AFBBB30C82DC { get { return TextArray[92]; } }
    public static string Title_LayersAddedByAI_32F4DD6F70AA47E9A43D83C4220B8F79 { get { return TextArray[93]; } }
    public static string Title_MadeByHumans_2AD3263B749E4B8CA693B3106066A6CB { get { return TextArray[94]; } }
    public static string Title_MosaicBlockSize_A8C0AE7797B94AEBA0FBCA0892034649 { get { return TextArray[95]; } }
    public static string Title_ObjectHorizontalScale_9B84B36AA47B472B8C62773A70731795 { get { return TextArray[96]; } }
    public static string Title_ObjectRotation_1E5541B5545647D4935D2C070D3BBE84 { get { return TextArray[97]; } }
    public static string Title_ObjectScale_72B2ABB15F5A4D6E8E04D43EA91F0E66 { get { return TextArray[98]; } }
    public static string Title_ObjectVerticalScale_80FF47F9DE8246B0A2F121A38DCA8327 { get { return TextArray[99]; } }
    public static string Title_Objects_C357D7DCF5E947F08921A1A386067941 { get { return TextArray[100]; } }
    public static string Title_ProjectFolder_D5F2E377C46D49FB88D6E58CC403D445 { get { return TextArray[101]; } }
    public static string Title_ProjectName_4BDFF56FB8074F92BA4658B997521997 { get { return TextArray[102]; } }
    public static string Title_Radius_83A67D699DB04F9CB39A3F40B5F2DC57 { get { return TextArray[103]; } }
    public static string Title_Settings_EFF8F7F4404C48188C82016167BEC914 { get { return TextArray[104]; } }
    public static string Title_Stepping_D36E103A044D4CEAA76C55441D9D5543 { get { return TextArray[105]; } }
    public static string Title_TimelineByAI_C28D099EF5B34FEFBCF576194D973557 { get { return TextArray[106]; } }
    /// <summary>
    /// Indices 107 to 111 are tool tips. Index 111 is the last entry of the array, so the next new
    /// text takes index 112.
    /// </summary>
    public static string ToolTip_LineOrDrawMode_AF7403419865459CBEB3F2A19E4A282B { get { return TextArray[107]; } }
    public static string ToolTip_ObjectTrackingByFollowing_6D91426F084C4C299BFB21135DE64178 { get { return TextArray[108]; } }
    public static string ToolTip_ObjectTrackingWithMotionTracker_0315FC0EF65149828E737938FC11BF90 { get { return TextArray[109]; } }
    /// <summary>
    /// The text at index 110 and the one at 111 contain a degree sign, which is not ASCII. The file
    /// must be saved and compiled with an encoding that keeps it.
    /// </summary>
    public static string ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C { get { return TextArray[110]; } }
    public static string ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD { get { return TextArray[111]; } }
  }
}
