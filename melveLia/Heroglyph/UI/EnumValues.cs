/*
 * Declares two enums for the UI layer. EnumValues puts application commands, status-bar and list
 * identifiers, context-menu presets, wizard assortments and values marked as not transferred into
 * one key space. The members run without gaps from 0 to 220. A table indexed by the cast value
 * would therefore need 221 slots, and a member added after 220 would make it one slot larger.
 * PieceContentType is a separate small set of content kinds numbered 0 to 4.
 */
namespace melveLia.Heroglyph.UI
{
    /// <summary>
    /// Every member has an explicit value, so a new identifier must take the next unused number;
    /// renumbering shifts any value stored or mapped elsewhere.
    /// </summary>
    public enum EnumValues
    {
        /// <summary>
        /// Zero is the default of an uninitialised EnumValues field, so it must stay the "no
        /// command" value.
        /// </summary>
        Unknown = 0,

        // Application
        Test = 1,
        /// <summary>
        /// The application commands take 1 to 4, directly after Unknown, so each menu group below
        /// starts where the previous one ends.
        /// </summary>
        ShowMainGui = 2,
        Quit = 3,
        Shutdown = 4,

        // File
        CloseProject = 5,
        OpenProject = 6,
        SaveProject = 7,
        SaveAsProject = 8,

        // Edit
        Undo = 9,
        Redo = 10,
        ClearUndoHistory = 11,

		// Timeline
        StartPlay = 12,
		/// <summary>
		/// The timeline commands are 12 to 15. Start and stop take the first two values, and the
		/// jumps to the first and last time take the next two.
		/// </summary>
		StopPlay =13,
		GotoFirstTime =14,
		GotoLastTime =15,

        // Clipboard
        Cut = 16,
		Copy = 17,
		Paste = 18,
		Delete = 19,

		// Alignment
        TextJustifyLeft = 20,
		/// <summary>
		/// Text justification uses 20 to 24 and block alignment 25 to 38. A range test such as
		/// value &gt;= 20 &amp;&amp; value &lt;= 24 therefore selects only the text justification
		/// commands.
		/// </summary>
		TextJustifyRight = 21,
		TextJustifyCenter =22,
		TextJustifyBlock = 23,
		TextJustifyWords =24,

		BlockAlignLeft = 25,
		BlockAlignRight =26,
		BlockAlignTop =27,
		BlockAlignBottom =28,
		BlockAlignHrzCenter =29,
		BlockAlignVrtCenter =30,
		BlockAlignCenter =31,
		BlockToFirst =32,
		BlockToLast =33,
		BlockToFront =34,
		BlockToBack =35,
		BlockJustifyWidth =36,
		BlockJustifyHeight =37,
		BlockJustifySize =38,

        // Tools
        LargerFontHeight = 39,
        SmallerFontHeight = 40,

        SelectInEffect = 41,
		SelectTotalEffect =	42,
		SelectOutEffect =	43,
        
		FasterEffectSpeed = 44,
		SlowerEffectSpeed = 45,

		/// <summary>
		/// The four edit-mode commands are adjacent at 46 to 49. The EditMode member at 192 is a
		/// separate value with its own number.
		/// </summary>
		EditModeGereric = 46,
		EditModeText = 47,
		EditModeKerning = 48,
        EditModePath = 49,

        // Design
        
        GlyphFlipHorizontal = 50,
        GlyphFlipVertical = 51,

        MaskFlipHorizontal = 52,
        MaskFlipVertical = 53,
        MaskInverse = 54,
        MaskDelete = 55,
        MaskLoadFile = 56,

        TextureFlipHorizontal = 57,
        TextureFlipVertical = 58,
        TextureLoadFile = 59,
        TextureDeleteAttributs = 60,

        /// <summary>
        /// The bracket pair takes two neighbouring numbers, 61 and 62, so one can be found from the
        /// other by adding or subtracting one.
        /// </summary>
        BeginParenthesis = 61,
        EndParenthesis =	62,

        RemoveDesignAttributes =63,
        EnableToolWindows = 64,
        DisableToolWindows=65,

        AppendProject = 66,
        ChangeProjectFormat = 67,
        MakeDiashow =	68,
        MakeProduction = 69,
        NewProject  = 70,
        MakeVideowall = 71,
        MakeRoute = 72,
        MakeTimeObject = 73,
        SelectTimelineObject = 74,
        EnableRenderTimelineObject = 75,

        DeleteFoil =	76,
        DeleteEffect =	77,

        AutoSelectGfxObject = 78,

        PathBlurLess                = 79,
        PathBlurMed                 = 80,
        PathBlurGreat               = 81,
        PathFlipHorizontal          = 82,
        PathFlipVertical            = 83,
        PathReverse                 = 84,
        PathSyncRoute               = 85,

        ActivateCanvasControl = 86,

        InsertTextFoil      = 87,
        InsertImageFoil     = 88,

        InsertImageFileBox  = 89,
		InsertImageFile		= 90,
		InsertMaskFile		= 91,
		InsertImage			= 92,
		ImageDeleteAttributs = 93,

		FrameDeleteAttributs = 94,

		/// <summary>
		/// SaveProjectAndExit is 95, far from the other project file commands at 5 to 8. A check
		/// over the file group's range does not include it.
		/// </summary>
		SaveProjectAndExit = 95,

        // Window
        About = 96,
        ReorderFoil = 97,
		OpenSettings = 98,

        // Layout
        OpenDesignDetails = 99,
        OpenExportSingleFrames = 100,
        OpenExportAnimation = 101,
        OpenFrontColors = 102,
        OpenBlockMetrics = 103,
        OpenTiming = 104,

		OpenNewProjectWizard =			105,
        OpenInsertProjectWizard =		106,
        OpenInsertCollectionWizard =	107,
        OpenInsertScriptWizard =		108,
        OpenInsertComponentWizard =		109,

        OpenDisplaySettings	=			110,


        // Docks
        OpenFontStyle       = 111,
        OpenDesignTexture   = 112,
        OpenDesignOutline   = 113,
        OpenDesignShadow    = 114,
        OpenDesignPers      = 115,
        OpenDesignAura      = 116,
        OpenDesignGlow      = 117,
        OpenDesignBevel     = 118,
        OpenDesignForm      = 119,
        OpenEffectDetails   = 120,

		/// <summary>
		/// These wizard openers (121 to 123) follow the dock group instead of joining the other
		/// wizard openers at 105 to 109. A test that covers all wizard openers must check both
		/// runs.
		/// </summary>
		OpenInsertDiashowWizard = 121,
		OpenInsertVideowallWizard = 122,
		OpenInsertRouteWizard	 = 123,

		// Statusbar
		PlayStatus      = 124,
		RecentDocuments = 125,
		UndoRedoStatus  = 126,
        ProjectStatus   = 127,
        ClipboardStatus = 128,

		/// <summary>
		/// Status identifiers share the same number space as commands, so one lookup can key both.
		/// </summary>
		TextJustifyStatus = 129,
		/// <summary>
		/// The status identifiers start at 124 and continue through the text, block, font,
		/// timeline, list and info entries up to 140.
		/// </summary>
		BlockDeepStatus   = 130,
		BlockAlignStatus  = 131,

        FontList        = 132,
        DomainStatus    = 133,
        VideoFormatInfo = 134,

		TimelineObjectStatus	= 135,
		TimelineObjectTime		= 136,

		FoilStoryboardList  = 137,
		FoilLayerList		= 138,
		LicenseInfo			= 139,
		HelpInfo			= 140,


        // ContextMenue
		PresetTitelGlyphDesign		= 141,
		PresetTitelTotalEffect		= 142,
		PresetTitelInEffect			= 143,
		PresetTitelOutEffect		= 144,

		
		PresetTravelLineDesign		= 145,
		PresetTravelLineInEffect	= 146,
		PresetTravelLineOutEffect	= 147,


		/// <summary>
		/// The preset groups for titles, travel lines, travelers, slideshows and video walls run in
		/// sequence from 141 to 158. The preset lists then follow from 159 to 178.
		/// </summary>
		PresetTravelerObjects		= 148,
		PresetTravelerObjectInEffect = 149,
		PresetTravelerObjectOutEffect = 150,
		PresetTravelerWalking		  = 151,


		PresetDiashowEffect			= 152,
		PresetDiashowTextInEffect	= 153,
		PresetDiashowDesign			= 154,


		PresetVideowallDesign		 = 155,
		PresetVideowallEffect		 = 156,
		PresetVideowallInEffect		 = 157,
		PresetVideowallOutEffect	 = 158,

		BoldPresetList				= 159,
		RouteBoldPresetList			= 160,
        ItalicPresetList			= 161,
		TubePresetList				= 162,

		GlyphFlipStatus				= 163,

		BlurPresetList				= 164,
		OpacityPresetList			= 165,
		DashPresetList				= 166,
		RotationPresetList			= 167,

		FrontTexturePresetList		 = 168,
		FrontGradiantPresetList	   	 = 169,
		MaskPresetList				 = 170,
		SymbolPresetList			 = 171,
		FormPresetList				 = 172,

		ShadowPresetList			 = 173,
		OutlinePresetList			 = 174,
		PersPresetList				 = 175,
		BevelPresetList				 = 176,
		AuraPresetList				 = 177,
		GlowPresetList				 = 178,

        // Wizard
        WizardNewProjectAssortments = 179,
        WizardInsertProjectAssortments = 180,

        /// <summary>
        /// VideoWallPuzzlePresets is 181, between the new and insert project assortments (179 and
        /// 180) and the collection, component and script assortments (182 to 184). A range over the
        /// wizard assortments therefore also includes it.
        /// </summary>
        VideoWallPuzzlePresets = 181,

        WizardInsertCollectionAssortments = 182,
        WizardInsertComponenteAssortments = 183,
        WizardInsertScriptAssortments = 184,

        //Untransferred Value
        AppEnv = 185,
        /// <summary>
        /// The values marked as not transferred take 185 to 218, the highest block before the two
        /// placeholders.
        /// </summary>
        PrjEnv = 186,
        PrjAppEnv = 187,

		RgvsZoomInfo = 188,

		TimeCursor		= 189,
		TimeLocator		= 190,

		Focus		= 191,
		
		EditMode	= 192,

		Kerning		= 193,

		FontInfo	= 194,

		BoldInfo	= 195,
		ItalicInfo	= 196,
		TubeInfo	= 197,

		OpacityInfo	= 198,
		BlurInfo	= 199,
		DashInfo	= 200,
		RotationInfo	= 201,

		FrontDesignInfo	  = 202,
		ShadowDesignInfo  = 203,
		OutlineDesignInfo = 204,
		PersDesignInfo    = 205,
		BevelDesignInfo   = 206,
		AuraDesignInfo    = 207,
		GlowDesignInfo    = 208,

		MaskDesignInfo		= 209,
		SymbolInfo			= 210,
		FormInfo			= 211,

        EffectLevel			= 212,
		EffectLevelStatus	= 213,

		PluginRenderInfo	= 214,

        DisplayOptionInfo	= 215,

        BlockMetricInfo    = 216,


		LoadableImage		= 217,

        /// <summary>
        /// The last member carries no trailing comma; adding one after it needs a comma here first.
        /// </summary>
        AdjustObjectImageSize = 218,

        // A preset source or domain attribute that names no value.
        Undefined = 219,
        /// <summary>
        /// __None has the top value, 220. Undefined (219) and __None are different numbers, so a
        /// comparison against one of them never matches the other.
        /// </summary>
        __None = 220

	}

	/// <summary>
	/// Members are numbered explicitly from zero, so Generic is the default of an unset field.
	/// </summary>
	public enum PieceContentType
	{
		/// <summary>
		/// The five content kinds are numbered 0 to 4. Foto at 4 is the highest, so a new kind
		/// would take 5.
		/// </summary>
		Generic = 0,
		Map		= 1,
		Drawing = 2,
		Pen		= 3,
		Foto	= 4
	}

}
