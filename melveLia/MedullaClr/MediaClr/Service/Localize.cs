namespace melveLia.MedullaClr.MediaClr.Service
{
	/// <summary>
	/// The texts of the media services (English).
	/// </summary>
	internal static class Localize
	{
		/// <summary>
		/// These texts are const, so the compiler copies each one into every assembly that uses it.
		/// A changed wording shows there only after that assembly is built again.
		/// </summary>
		public const string Dialog_ClosePrgsAndTryAgain_E6CA35FB15774C96BAA519AE7CD7B6E3 = "Please close the programs that use the file and try again.";
		public const string Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC = "The codecs needed are not installed.";
		public const string Dialog_CouldNotDecodeMedia_123B0C02EB124D489121E83E17B1F9FA = "The media could not be decoded.";
		public const string Dialog_ExportDriveNotAvailable_EE4963B4B6444101A77BA7160E2956AE = "The export drive is not available.";
		public const string Dialog_ExportFailed_55777839211C4A6F97ACF309B46699F2 = "The export failed.";
		public const string Dialog_FileExportCollision_CF6A804CF5B4434B9F4AC9D0DAE279F7 = "The export would overwrite one of its source files.";
		public const string Dialog_FileNotFound_54003310CBF14D0CB0D70064DB1E3FA8 = "The file was not found.";
		public const string Dialog_FolderProtectedOrInaccessible_C9786C091AF241049E48CD07DC92BBEC = "The folder is protected or cannot be reached.";
		/// <summary>
		/// Dialog_LoadSingleImagesAsSequence and Dialog_OverwriteFile are questions that wait for
		/// an answer. The other dialog texts only state a result.
		/// </summary>
		public const string Dialog_LoadSingleImagesAsSequence_56A126170CA24A809AE02F17EB095263 = "Load the single images as one image sequence?";
		public const string Dialog_OverwriteFile_4DD86998496749E0A80E8F0AADFE416E = "The file exists already. Overwrite it?";
		/// <summary>
		/// The three list options are ordered Low, Medium, High in meaning, not in the order they
		/// are listed here.
		/// </summary>
		public const string ListOption_High_5C2ADF6DE71047BF9DE1A33BF94AE0F9 = "High";
		public const string ListOption_Low_2461427BDF3244F78B7CC06A0E93D7DD = "Low";
		public const string ListOption_Medium_14500D74AA4248B5AF364477BFE18DC1 = "Medium";
		public const string Standard_Left_Right_EE80BD8D831D431692F6275561A356FF = "Left / Right";
		public const string Standard_RecordingDate_AA33CFA8F59F45EFA85F8A712692682F = "Recording date";
		public const string Standard_Spherical_CD6A37021495431BB3AE04D6B2DC28EC = "Spherical";
		public const string Standard_Top_Bottom_E6FF3BCCC4CC445DBE42DF13D15C4146 = "Top / Bottom";
		public const string Status_BottomFieldFirst_2C24933BDAE1448BB684DC1000253C0C = "Bottom field first";
		public const string Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888 = "Duration";
		public const string Status_ProgressiveVideo_CB5664A6E21A41CAAED27442F5E5CB3A = "Progressive video";
		/// <summary>
		/// Status_RangeTo is the single word that joins the two ends of a range. Its spacing and
		/// the ends come from the caller.
		/// </summary>
		public const string Status_RangeTo_4428D15E872441BD98C6464393C761F9 = "to";
		public const string Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E = "Range";
		public const string Status_TopFieldFirst_06D3FEA5D7F24C57928B2C8F0CEA3B85 = "Top field first";
		public const string Title_Audio_B32DFBEDA8E64E27B29533292E922647 = "Audio";
		public const string Title_Error_7866AE3950D24762939DF1163877635E = "Error";
		public const string Title_Information_58C9BE9A8F304891AFA16494DC05C8D8 = "Information";
		public const string Title_Video_929487470F80494AAF84BF81FEDEE531 = "Video";
		/// <summary>
		/// The unit texts carry no leading space. Whoever puts one after a number adds the gap.
		/// </summary>
		public const string Unit_ShortFps_230AB11961204AB98A3C794A47E61755 = "fps";
		public const string Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13 = "s";
	}
}
