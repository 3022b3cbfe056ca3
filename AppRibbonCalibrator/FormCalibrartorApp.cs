/*
 * Runs the main window of a camera calibration tool: it imports media clips into a bin, opens the
 * selected clip for viewing, lets the user pick or edit a camera profile and analyze a calibration
 * video, and shows source, corrected or side-by-side views. Events from the project, clip, media,
 * preset and split-screen components funnel into a few Update and Activate methods that refresh
 * the status bar, the enabled controls and the view. DisableNotifyCount is shared by all of them:
 * while it is above zero, the guarded handlers ignore notifications that the form's own updates
 * set off. FrameToBitmap and DrawBitmapOverlay work as a pair through the FrameCharacteristics
 * field to draw grid detection results over the source frame.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Workspace;
using ComponentFactory.Krypton.Navigator;
using melveLia;
using melveLia.Calib;
using melveLia.MedullaClr.MediaClr;
using melveLia.pProject;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.SDK.CameraCalibrationClr.Service;
using melveLia.SDK.CameraCalibrationClr;
using System.Resources;
using AppRibbonCalibrator.Properties;
using melveLia.Calib.Krypton;
using melveLia.Calib.Krypton.Properties;

namespace AppRibbonCalibrator
{
	public partial class FormCalibrartorApp : KryptonForm
	{
		/// <summary>
		/// Suppression counter rather than a flag, so nested ++/-- pairs (constructor,
		/// ActivateCaretMedia, UpdateSplitscreenButtonState, ProjectManager_CurrentProjectChanged)
		/// can overlap and handlers stay muted until the outermost one finishes.
		/// </summary>
		int DisableNotifyCount = 0;
		/// <summary>
		/// Non-null exactly while CaretMediaService reports Waiting;
		/// CaretMediaService_WaitingChanged creates and disposes it.
		/// </summary>
		WaitCursorSpan WaitObject = null;
		String Appname;
        /// <summary>
        /// Written by FrameToBitmap for each frame decoded in source-only mode and read by
        /// DrawBitmapOverlay and AddCornerPoints when that frame is painted.
        /// </summary>
        CalibratorFrameCharacteristics FrameCharacteristics = null;
        /// <summary>
        /// Only read in the shown code; together with source-only mode it gates both the frame
        /// analysis and the overlay drawing.
        /// </summary>
        bool OverlayEnabled = true;
		/// <summary>
		/// Backing field for ProjectName; use the property so the window title follows.
		/// </summary>
		string mProjectName;

		public FormCalibrartorApp()
		{
			// Raised before InitializeComponent so the guarded handlers ignore events fired while
			// the designer wiring, binding source and split-screen mode are set up.
			++DisableNotifyCount;
			InitializeComponent();

			// Overrides the palette set in the designer, so the designer value never shows at run
			// time.
			kryptonManager.GlobalPaletteMode = PaletteModeManager.Office2010Silver;

			kryptonWorkspaceCell4.SelectedPage = mediabinPage;
			kryptonWorkspaceCell3.SelectedPage = viewerPage;

			Appname = melveLia.Calib.Krypton.AboutForm.AssemblyProduct;
			// Setting an empty name, which differs from the null backing field, puts the bare
			// product name in the title.
			ProjectName = "";

			// Replaces the designer's type-only binding with the live preset list, so the ribbon
			// combo box shows the actual profiles.
			cameraIntrinsicPresetsBindingSource.DataSource = CameraIntrinsicPresets.Intrinsics;
			cameraRibbonGroupComboBox.ComboBox.DisplayMember = "Text";
            
            SplitscreenControl.SelectedMode = SplitscreenControlComponent.SplitscreenMode.SourceOnly;
            
            // Lowered before opening the first project, so ProjectManager_CurrentProjectChanged
            // and everything after it run with notifications enabled again.
            --DisableNotifyCount;
            ProjectManager.OpenProject(new Project());
			ribbon.SelectedTab = startRibbonTab;
            // Routes frame decoding and painting through this form so the grid overlay can be
            // computed and drawn.
            videoFrameView.FrameViewControl.FrameToBitmap = FrameToBitmap;
            videoFrameView.FrameViewControl.DrawBitmap = DrawBitmapOverlay;

			// Replaces the designer's fixed English texts with localized resources; the appended
			// "..." and "!" are kept outside the resources.
			this.startRibbonTab.Text = Localize.Txt_Ribbon_Start_32A47C07C8954B778F499E331D8CC44B;
			this.mediaRibbonGroup.TextLine1 = Localize.Txt_Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090;
			this.openMediaRibbonGroupButton.TextLine1 = Localize.Txt_Button_ImportMedia_2D7461E58A9F4249B74614AC2C3E5127 + "...";
			this.clearMediaBinRibbonGroupButton.TextLine1 = Localize.Txt_Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA;
			this.cameraRibbonGroup.TextLine1 = Localize.Txt_Title_CameraProfile_726EF19290B946B0BE9E8B032D982494;
			this.analysisRibbonGroupButton.TextLine1 = Localize.Txt_Button_AnalyzeCalibrationVideo_5658D14145B44DDEA61090364B4A16E0 + "...";
			this.analysisRibbonGroupButton.ToolTipBody = Localize.Txt_Info_AnalyzesVideoFile_A74B347C7D5849DD9C0DAEA6964AAFE5;
			this.editCameraRibbonGroupButton.TextLine1 = Localize.Txt_Button_Edit_3A3E98B6035F4DB5BD6BEE317044D685 + "...";
			this.editCameraRibbonGroupButton.ToolTipBody = Localize.Txt_Info_EditExistingProfile_29CA53FA732845B6B423BB1DE1204A9B;
			this.viewRibbonGroup.TextLine1 = Localize.Txt_Title_ViewMode_C132DBAB88844B24A750E26902D98786;
			this.splitscreenOnlyTargetRibbonGroupButton.TextLine1 = Localize.Txt_Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355;
			this.splitscreenOnlyTargetRibbonGroupButton.ToolTipBody = Localize.Txt_Info_ViewCorrectedVideo_9E874C8FE8C94A34A766EE9691E126B8;
			this.splitscreenLeftToRightRibbonGroupButton.TextLine1 = Localize.Txt_Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239;
			this.splitscreenLeftToRightRibbonGroupButton.ToolTipBody = Localize.Txt_Info_ViewCompareVideo_EF290EC06029474BAA69A6AE417752F3;
			this.splitscreenOnlySourceRibbonGroupButton.TextLine1 = Localize.Txt_Button_ViewSource_91738D2011B74C6EA696F722140DA153;
			this.splitscreenOnlySourceRibbonGroupButton.ToolTipBody = Localize.Txt_Info_ViewSourceVideo_EFD5E3F95DCD4BE79ABA51656BF9D6A0;
			this.intrinsicsRibbonTab.Text = Localize.Txt_Title_CustomizeCamera_078583AD2A3343BD8C0387546DCED9C4;
			this.intrinsicsAdditionalRibbonGroup.TextLine1 = Localize.Txt_Ribbon_AdditionalCorrection_5EE92FF62EE44D02B8441915AD22F5ED;
			this.calibrartionGridPage.Text = Localize.Txt_Title_CalibrationGrid_56577E5D7A334AE3B89EA9A384F9C5C8;
			this.mediabinPage.Text = Localize.Txt_Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090;
			this.graphPage.Text = Localize.Txt_Title_Graph_FCAD19F461324B82B0625778818212E7;
			this.distortionCharacteristicLabel.Values.Text = Localize.Txt_Title_DistortionCharacteristic_A05D67FCE2B343B4AAAE86DF226484BF;
			this.distortionGridLabel.Values.Text = Localize.Txt_Title_DistortionGrid_A480775598B34276B2222FC35CE80426;
			this.cornerChartPage.Text = Localize.Txt_Title_GridHistogram_14C7CC1097B84329A6E575DBA60DA921;
			this.tipLinkLabel.Values.Text = Localize.Txt_Button_LearnMoreHistogram_129E7F23AD734E43841B7418CA91B1C9;
			this.parameterPage.Text = Localize.Txt_Title_Parameter_45DA52B7A642422BA93C4597268F2F09;
            this.tipsPage.Text = Localize.Txt_Title_Tips_22D494D491DA4C508ED1496195B03C46 + "!";
            this.recordTipLinkLabel.Values.Text = Localize.Txt_Button_TipsRecordingCalibVideo_C2330113B67D46C88B872AF587DDFE13;
            this.kryptonGroupBox1.Values.Heading = Localize.Txt_Title_InstructionVideo_C3A9F1D0E8D44664B77D0E020671C7C8;
            // Filter is built as pairs of description and pattern separated by "|": the localized
            // media label with the library's suffix pattern, then the localized "all" label with
            // *.*.
            openMediaFileDialog.Filter = Localize.Txt_Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797 + "|" + melveLia.MedullaClr.MediaClr.MedullaMedia.MediaSuffixPattern + "|" + Localize.Txt_Standard_All_D8EA5B65003B44BD971652C20725D398 + "|*.*";
        }

		#region Help File

		void aboutButtonSpecAny_Click( object sender, EventArgs e )
		{
			using( AboutForm dlg = new AboutForm() ) {
				dlg.ShowDialog();
			}
		}

		/// <summary>
		/// Setting a new value updates the window title: empty or null gives the product name
		/// alone, otherwise "product -- name"; an unchanged value leaves the title alone.
		/// </summary>
		string ProjectName {
			get { return mProjectName; }
			set {
				if( mProjectName != value ) {
					mProjectName = value;
					if( String.IsNullOrEmpty( mProjectName ) ) {
						Text = Appname;
					}
					else {
						Text = Appname + " -- " + mProjectName;
					}
				}
			}
		}

		/// <summary>
		/// Builds the help file path for one culture folder: mode 1 looks in &lt;app
		/// dir&gt;/&lt;loc&gt;, any other mode in &lt;app dir&gt;/Resources/&lt;loc&gt;; returns
		/// null when the file does not exist there.
		/// </summary>
		String GetHelpFileViaLoc( String loc, int mode )
		{
			String result;
			String fileName = "Defishr.chm";
			String appPath = Path.GetDirectoryName( melveLia.Calib.Krypton.AboutForm.MainAssembly.Location );
			switch( mode ) {
				default:
					appPath = Path.Combine( appPath, "Resources" );
					appPath = Path.Combine( appPath, loc );
					result = Path.Combine( appPath, fileName );
					break;
				case 1:
					appPath = Path.Combine( appPath, loc );
					result = Path.Combine( appPath, fileName );
					break;
			}
			return File.Exists( result ) ? result : null;
		}

		/// <summary>
		/// Tries the exact UI culture first, then its parent, then English; for example with
		/// "de-CH" it checks "de-CH", then "de", then "en", and returns null if none has the file.
		/// </summary>
		String GetHelpFile( int mode )
		{
			String result = null;
			if( String.IsNullOrEmpty( result ) ) result = GetHelpFileViaLoc( Thread.CurrentThread.CurrentUICulture.Name, mode );
			if( String.IsNullOrEmpty( result ) ) result = GetHelpFileViaLoc( Thread.CurrentThread.CurrentUICulture.Parent.Name, mode );
			if( String.IsNullOrEmpty( result ) ) result = GetHelpFileViaLoc( "en", mode );
			return result;
		}

		/// <summary>
		/// All three cultures are tried under the Resources folder before any is tried directly
		/// under the app folder; a null result leaves HelpNamespace null.
		/// </summary>
		void DetectHelpFile()
		{
			String fileName = null;
			if( String.IsNullOrEmpty( fileName ) ) fileName = GetHelpFile( 0 );
			if( String.IsNullOrEmpty( fileName ) ) fileName = GetHelpFile( 1 );
			helpProvider.HelpNamespace = fileName;
		}

		/// <summary>
		/// Id 0 opens the help file at its default page; any other id is passed as a topic id, as
		/// 1001 and 1002 are by the tip links.
		/// </summary>
		void ShowHelp( int id )
		{
			if( id == 0 ) {
				Help.ShowHelp( this, helpProvider.HelpNamespace );
			}
			else {
				Help.ShowHelp( this, helpProvider.HelpNamespace, HelpNavigator.TopicId, id.ToString() );
			}
		}
		#endregion Help File

		#region AVClip Service

		public void OpenMediaFiles( String[] fileNames )
		{
			// Only the converted list is used; when it comes back empty the bin and the play
			// position are left untouched.
			fileNames = MediaServiceComponent.ConvertImageSequenceFileNames( fileNames, true );
			if( fileNames.Length > 0 ) {
				// The play position is reset to the start before the new clips are added to the
				// bin.
				CaretMediaProperty.MediaTime = 0;
				ProjectClipsService.NewClips( fileNames, true, false );
			}
		}

		public void ClearMediaBin()
		{
			// Also resets the window title, since the cleared bin no longer matches the loaded
			// project name.
			ProjectName = "";
			ProjectClipsService.Clips.Clear();
		}

		#endregion

		#region UI Program Logic

		void UpdateStatusBar()
		{
			AVClip avClip = ProjectClipsService.CaretClip;

			// Converts the camera's two apertures from radians to degrees with 180 / 3.1415; for
			// example 1.2 rad becomes about 68.8° and is printed with one decimal.
			angularApertureStatusLabel.Text = String.Format( Localize.Txt_Status_AngularAperture_2DEFF8D7D317489CA61AACB2822B1571 + ": {0:0.0}° " + Localize.Txt_Status_RangeTo_4428D15E872441BD98C6464393C761F9 + " {1:0.0}°", 180.0 / 3.1415 * CameraIntrinsic.Camera.AngularAperture, 180.0 / 3.1415 * CameraIntrinsic.Camera.AngularApertureUndistort );

			// Clips whose media was never opened have no stream info, so both media labels are
			// blanked instead of being formatted.
			if( avClip == null || avClip.VideoStreamInf == null ) {
				mediaSizeStatusLabel.Text = "";
				mediaRangeStatusLabel.Text = "";
			}
			else {
				// Produces text such as "1920x1080p   29.97fps ..." where the third field is "i"
				// for interlaced and "p" otherwise, followed by frame rate, pixel aspect ratio and
				// duration with two decimals.
				mediaSizeStatusLabel.Text = String.Format( "{0}x{1}{2}   {3:0.00}" + Localize.Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755 + "   {4:0.00}" + Localize.Txt_Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A + "   {5:0.00}" + Localize.Txt_Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13
				, avClip.VideoStreamInf.Size.Width
				, avClip.VideoStreamInf.Size.Height
				, avClip.VideoStreamInf.Interlaced ? "i" : "p"
				, avClip.VideoStreamInf.FrameRate.Rate
				, avClip.VideoStreamInf.PixelAspectRatio.Rate
				, avClip.VideoStreamInf.Duration.Time
				);
				// Duration is cut-out time minus cut-in time; with cut-in at 2.0 s and cut-out at
				// 12.5 s it shows 10.50.
				mediaRangeStatusLabel.Text = String.Format( Localize.Txt_Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E + ": {0} " + Localize.Txt_Status_RangeTo_4428D15E872441BD98C6464393C761F9 + " {1}   " + Localize.Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888 + ": {2:0.00}" + Localize.Txt_Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13
				, MedullaMedia.SmpteTimeCodeTextFrom( avClip.CutInTimeCode )
				, MedullaMedia.SmpteTimeCodeTextFrom( avClip.CutOutTimeCode )
				, avClip.CutOutTimeCode.Time - avClip.CutInTimeCode.Time
				);
			}
		}

		void ActivateCaretMedia()
		{
			AVClip avClip = ProjectClipsService.CaretClip;
			// A single space rather than an empty string is kept as the viewer tab text when no
			// clip is selected.
			String text = " ";
			try {
				// Raised so the range changes below, which fire MediaRangeChanged, do not make
				// UpdateCaretMedia copy the old range back into the clip.
				++DisableNotifyCount;
				if( avClip == null ) {
					CaretMediaService.Close();
				}
				else {
					text = Path.GetFileName( avClip.FileName );

					// When opening fails the clip keeps its previous stream info and range, but
					// the tab still shows the file name.
					if( CaretMediaService.OpenFromPath( avClip.FileName ) ) {
						avClip.VideoStreamInf = CaretMediaService.Media.VideoStreamInf;

						// A clip without a stored range gets the full media: cut-in at 0 seconds
						// expressed in the stream's frame rate, cut-out at the stream duration.
						if( avClip.CutInTimeCode == TimeCode.Disabled ) {
							avClip.CutInTimeCode = TimeCode.FromRoundSeconds( 0, avClip.VideoStreamInf.FrameRate.Den, avClip.VideoStreamInf.FrameRate.Num );
						}
						if( avClip.CutOutTimeCode == TimeCode.Disabled ) {
							avClip.CutOutTimeCode = avClip.VideoStreamInf.Duration;
						}

						// Pushes the clip's range into the shared media property that the time
						// ruler, time code edit, playback and analysis all read.
						CaretMediaProperty.MediaCutInTimeCode = avClip.CutInTimeCode;
						CaretMediaProperty.MediaCutOutTimeCode = avClip.CutOutTimeCode;
					}
				}
			}
			finally {
				--DisableNotifyCount;
			}
			viewerPage.Text = text;
		}

		void UpdateCaretMedia()
		{
			// Runs only for range edits made by the user; updates the form makes itself are
			// skipped by the counter, and clips never opened are left unchanged.
			if( DisableNotifyCount == 0 ) {
				AVClip avClip = ProjectClipsService.CaretClip;
				if( avClip != null && avClip.VideoStreamInf != null ) {
					avClip.CutInTimeCode = CaretMediaProperty.MediaCutInTimeCode;
					avClip.CutOutTimeCode = CaretMediaProperty.MediaCutOutTimeCode;
				}
			}
		}

		void UpdateSplitscreenButtonState()
		{
            // Muted for the whole update so that any notification raised by re-checking the
            // buttons is ignored by the guarded handlers.
            ++DisableNotifyCount;

			// The click handler unboxes Tag into a mode, so the tags must be assigned before any
			// split-screen button can be clicked; this method is first reached through the project
			// change raised in the constructor.
			splitscreenOnlySourceRibbonGroupButton.Tag = SplitscreenControlComponent.SplitscreenMode.SourceOnly;
			splitscreenOnlyTargetRibbonGroupButton.Tag = SplitscreenControlComponent.SplitscreenMode.TargetOnly;
            splitscreenLeftToRightRibbonGroupButton.Tag = SplitscreenControlComponent.SplitscreenMode.LeftToRoght;
            switch (SplitscreenControl.SelectedMode) {
                case SplitscreenControlComponent.SplitscreenMode.SourceOnly: {
                    splitscreenOnlySourceRibbonGroupButton.Checked = true;
                    splitscreenOnlyTargetRibbonGroupButton.Checked = false;
                    splitscreenLeftToRightRibbonGroupButton.Checked = false;
                    break;
                }
                case SplitscreenControlComponent.SplitscreenMode.LeftToRoght: {
                    splitscreenOnlySourceRibbonGroupButton.Checked = false;
                    splitscreenOnlyTargetRibbonGroupButton.Checked = false;
                    splitscreenLeftToRightRibbonGroupButton.Checked = true;
                    break;
                }
                // Every mode other than source-only and left-to-right checks the result button,
                // making exactly one of the three buttons checked.
                default: {
			        splitscreenOnlySourceRibbonGroupButton.Checked = false;
			        splitscreenOnlyTargetRibbonGroupButton.Checked = true;
                    splitscreenLeftToRightRibbonGroupButton.Checked = false;
                    break;
                }
            }
            --DisableNotifyCount;
		}

        void UpdateControlEnableState() {
            // Timeline, analysis and view-mode controls need an opened media; the clear button
            // depends only on the bin holding at least one clip.
            bool setup = CaretMediaService.Media != null;
            timeRuler.Enabled = setup;
            needleTimeCodeEdit.Enabled = setup;
            analysisRibbonGroupButton.Enabled = setup;
            clearMediaBinRibbonGroupButton.Enabled = ProjectClipsService.Clips.Count > 0;
            splitscreenOnlySourceRibbonGroupButton.Enabled = setup;
            splitscreenOnlyTargetRibbonGroupButton.Enabled = setup;
            splitscreenLeftToRightRibbonGroupButton.Enabled = setup;
        }

		void PerformEditIntrinsicPreset()
		{
			// Stores the active camera into the selected preset and saves the list before the
			// editor opens, so the dialog starts from the current parameters.
			CameraIntrinsicPresets.SelectedIntrinsic = CameraIntrinsic.Camera;
			CameraIntrinsicPresets.SavePersistent();

			using( FormEditIntrinsicPreset dialog = new FormEditIntrinsicPreset() ) {
				dialog.IntrinsicPresetService = CameraIntrinsicPresets;
				dialog.IntrinsicService = CameraIntrinsic;
				dialog.ShowDialog();
			}
		}

		/// <summary>
		/// The analysis runs on the caret media over its current cut-in to cut-out range and writes
		/// into the presets and frame characteristic service it is given.
		/// </summary>
		void PerformAnalsis()
		{
			DialogResult dialogResult = DialogResult.Cancel;
			using( FormAnalysis dialog = new FormAnalysis() ) {
				dialog.MediaService = CaretMediaService;
				dialog.SetTimeRange( CaretMediaProperty.MediaCutInTimeCode, CaretMediaProperty.MediaCutOutTimeCode );
				dialog.IntrinsicPresets = CameraIntrinsicPresets;
				dialog.FrameCharacter = FrameCharacterService;
				dialogResult = dialog.ShowDialog();
				// A successful analysis shows the graph page; cancel or failure shows the grid
				// histogram page instead.
				if( dialogResult == System.Windows.Forms.DialogResult.OK ) {
					kryptonWorkspaceCell4.SelectedPage = graphPage;
				}
				else {
					kryptonWorkspaceCell4.SelectedPage = cornerChartPage;
				}
			}
		}

		void OpenMediaplayer( String fileName )
		{
			try {
				using( new WaitCursorSpan() ) {
					// Hands the file to the system shell so the associated application opens it;
					// the wait cursor only covers the launch.
					Process.Start( fileName );
				}
			}
			catch( Exception ex ) {
				MessageBox.Show( ex.Message, Localize.Txt_Title_Error_7866AE3950D24762939DF1163877635E, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		void OpenProject( String fileName )
		{
			try {
				// Steps run in order and stop at the first exception, which is shown in a message
				// box; steps already done stay applied.
				Project prj = Project.LoadFromFile( fileName );
				ProjectManager.OpenProject( prj );
				ProjectClipsService.PostDeserialization();
				// The preset is selected by the stored camera's name before the stored camera
				// replaces the active one, so stored parameters win over the preset's values.
				CameraIntrinsicPresets.SelectPresetByName( prj.Intrinsic.Text );
				CameraIntrinsic.Camera = prj.Intrinsic;
				ProjectName = Path.GetFileNameWithoutExtension( fileName );
			}
			catch( Exception ex ) {
				MessageBox.Show( ex.Message, Localize.Txt_Title_Error_7866AE3950D24762939DF1163877635E, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		void SaveProject( String fileName )
		{
			try {
				Project prj = ( Project )ProjectManager.CurrentProject;
				// The active camera is copied into the project and the clips prepared before
				// writing, so the file holds the current state.
				prj.Intrinsic = CameraIntrinsic.Camera;
				ProjectClipsService.PreSerialization();
				prj.SaveXmlFile( fileName );
				ProjectName = Path.GetFileNameWithoutExtension( fileName );
			}
			catch( Exception ex ) {
				MessageBox.Show( ex.Message, Localize.Txt_Title_Error_7866AE3950D24762939DF1163877635E, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

        void Expire() {
        }

		#endregion

        Bitmap FrameToBitmap( melveLia.MedullaClr.MediaClr.ISuperVidFrame frame ) {
            // Analysis runs only when the overlay will be drawn; in other modes
            // FrameCharacteristics keeps its last value.
            if( OverlayEnabled && SplitscreenControl.SelectedMode == SplitscreenControlComponent.SplitscreenMode.SourceOnly ) {
                FrameCharacterService.TryGetFrameCharacteristics( frame, out FrameCharacteristics );
            }
            return frame.CreateBitmap( melveLia.MedullaClr.MediaClr.MedullaMedia.DeinterlaceModeType.None );
        }

        void DrawBitmapOverlay( melveLia.MedullaClr.MediaClr.FormControls.FrameViewControl.DrawBitmapParam param ) {
            param.DrawBitmap();
            // The frame itself is always drawn; overlays appear only in source-only mode with
            // overlays enabled.
            if( !OverlayEnabled || SplitscreenControl.SelectedMode != SplitscreenControlComponent.SplitscreenMode.SourceOnly ) {
                return;
            }

            // Overlay geometry is built in bitmap pixel coordinates and then mapped to the control
            // with this matrix.
            Matrix world2de = param.GetBitmapWorldMatrix();
            float bitmapScale = param.BitmapScale;
            Size bitmapSize = new Size( param.Bitmap.Width, param.Bitmap.Height );

            // Starts as the whole bitmap and is narrowed to the detected grid bounds when
            // characteristics exist; without them the red shading below stays empty because full
            // width and height are never under 30 percent.
            float validLeft = 0;
            float validTop = 0;
            float validRight = bitmapSize.Width;
            float validBottom = bitmapSize.Height;

            if( FrameCharacteristics != null ) {
                validLeft = Math.Max( validLeft, FrameCharacteristics.GridBounds.Left );
                validTop = Math.Max( validTop, FrameCharacteristics.GridBounds.Top );
                validRight = Math.Min( validRight, FrameCharacteristics.GridBounds.Right );
                validBottom = Math.Min( validBottom, FrameCharacteristics.GridBounds.Bottom );

                param.G.SmoothingMode = SmoothingMode.HighQuality;

                // Outlines the projection polygon in yellow-green and fills it with yellow at
                // alpha 80 of 255.
                if( FrameCharacteristics.ProjectionBoundPoints != null ) {
                    using( GraphicsPath gp = new GraphicsPath() ) {
                        gp.AddPolygon( FrameCharacteristics.ProjectionBoundPoints );
                        gp.Transform( world2de );
                        param.G.DrawPath( Pens.YellowGreen, gp );
                        using( Brush fb = new SolidBrush( Color.FromArgb( 80, Color.Yellow ) ) ) {
                            param.G.FillPath( fb, gp );
                        }
                    }
                }

                using( GraphicsPath gp = new GraphicsPath() ) {
                    // Radius is divided by the bitmap scale so each corner circle is about 3
                    // pixels on screen whatever the zoom; green marks a frame whose
                    // characteristics are ready, magenta one that is not.
                    AddCornerPoints( gp, 3 / bitmapScale );
                    gp.Transform( world2de );
                    param.G.DrawPath( FrameCharacteristics.Ready ? Pens.Green : Pens.Magenta, gp );
                }
            }

            param.G.SmoothingMode = SmoothingMode.Default;

            // Skipped when the clipped bounds are empty or inverted, for example when the grid
            // lies outside the bitmap.
            if( validLeft < validRight && validTop < validBottom  ) {
                // Winding fill keeps the corner areas, where a horizontal and a vertical strip
                // overlap, filled; alternate fill would leave them clear.
                using( GraphicsPath gp = new GraphicsPath( FillMode.Winding ) ) {
                    float bkWidth = bitmapSize.Width * 0.3f;
                    float bkHeight = bitmapSize.Height * 0.3f;
                    // For a 1920x1080 bitmap the threshold is 324; grid bounds from 400 to 700 are
                    // 300 tall, so the strips 0 to 400 and 700 to 1080 are shaded red.
                    if( validBottom - validTop < bkHeight ) {
                        gp.AddRectangle( new RectangleF( 0, 0, bitmapSize.Width, validTop ) );
                        gp.AddRectangle( new RectangleF( 0, validBottom, bitmapSize.Width, bitmapSize.Height - validBottom ) );
                    }
                    if( validRight - validLeft < bkWidth ) {
                        gp.AddRectangle( new RectangleF( 0, 0, validLeft, bitmapSize.Height ) );
                        gp.AddRectangle( new RectangleF( validRight, 0, bitmapSize.Width - validRight, bitmapSize.Height ) );
                    }
                    gp.Transform( world2de );
                    using( Brush tb = new SolidBrush( Color.FromArgb( 90, Color.Red ) ) ) {
                        param.G.FillPath( tb, gp );
                    }
                }
            }
        }

        /// <summary>
        /// Requires FrameCharacteristics to be non-null; DrawBitmapOverlay only calls it inside its
        /// null check.
        /// </summary>
        void AddCornerPoints(GraphicsPath gp, float radius) {
            foreach( PointF pt in FrameCharacteristics.Corners ) {
                gp.AddEllipse( pt.X - radius, pt.Y - radius, radius * 2, radius * 2 );
            }
        }

        #region load and save program settings

        void LoadAppSettings()
		{
			// Restores and later stores the main window's bounds through ApplicationWindowLayout.
			ApplicationWindowLayout.AutoLoadMainFormBounds( this );
		}

		void SaveAppSettings()
		{
			ApplicationWindowLayout.AutoSaveMainFormBounds( this );
		}

		#endregion

		void SetComboboxLayout( KryptonRibbonGroupComboBox ctrl, int minWidth, int dropDownWidth )
		{
			// Sizes are given for a font width of 6, so they are multiplied by the ratio of the
			// form's width to 6; with a width of 9 a 270 minimum becomes 405 and a 300 dropdown
			// becomes 450.
			float scale = AutoScaleDimensions.Width / 6.0f;
			ctrl.DropDownWidth = ( int )( scale * dropDownWidth );
			ctrl.MinimumSize = new Size( ( int )( scale * minWidth ), 0 );
			ctrl.ComboBox.Width = ctrl.MinimumSize.Width;
			// Equal minimum and maximum fix the ribbon combo box at one width.
			ctrl.MaximumSize = ctrl.MinimumSize;
		}

		void LayoutWorkaround()
		{
			// Replaces the designer's 200-pixel combo sizes with scaled 270 and 300 values once
			// the form loads.
			SetComboboxLayout( cameraRibbonGroupComboBox, 270, 300 );
		}

        #region FormCalibartor

        void Form_Load( object sender, EventArgs e )
        {
            try {
                if( !DesignMode ) {
					LayoutWorkaround();
                    LoadAppSettings();
                    DetectHelpFile();
                    Expire();
                    // Holding Ctrl at startup shows an information text and returns before the
                    // presets are loaded, so the preset list stays empty for that session.
                    if( ( ModifierKeys & Keys.Control ) != 0 ) {
						videoFrameView.DisplayExtraText( Localize.Txt_Dialog_CtrtStartupInf_1A30194C8D154269A91572B007D38CBE );
						return;
					}
                    CameraIntrinsicPresets.LoadPersistent();
                    videoFrameView.DisplayExtraText( Localize.Txt_Dialog_WelcomeCalibrator_290832F5A09B4B178ED6B3A7459444BF );
                }
            }
            catch( Exception ex ) {
                // Load errors are only written to the verbose log; the window still opens.
                melveLia.MedullaClr.Medulla.VerboseWriteLine( ex.Message + "\n" + ex.StackTrace );
            }
        }

        private void FormCalibrartorApp_FormClosing( object sender, FormClosingEventArgs e )
        {
			if( !DesignMode ) {
				PlaybackService.Stop();
				SaveAppSettings();
				// The active camera is stored into the selected preset before the list may be
				// saved.
				CameraIntrinsicPresets.SelectedIntrinsic = CameraIntrinsic.Camera;
				// Presets are saved only when Ctrl is not held and CalibPA.CheckLiz returns true;
				// closing with Ctrl held only writes a trace line.
				if( ( ModifierKeys & Keys.Control ) == 0 ) {
					if( CalibPA.CheckLiz() ) {
						CameraIntrinsicPresets.SavePersistent();
					}
				}
				else {
					Trace.WriteLine( "Ctrl Application end!" );
				}
            }
        }

        void openMediaRibbonGroupButton_Click( object sender, EventArgs e )
        {
            if( openMediaFileDialog.ShowDialog() == DialogResult.OK ) {
                OpenMediaFiles( openMediaFileDialog.FileNames );
            }
        }

        void clearMediaBinRibbonGroupButton_Click( object sender, EventArgs e )
        {
            ClearMediaBin();
        }

        private void kryptonWorkspace_ActiveCellChanged( object sender, ActiveCellChangedEventArgs e )
        {
            if( e.NewCell != null ) {
                // Reapplies the hidden close and context buttons to whichever cell becomes active.
                e.NewCell.Button.CloseButtonDisplay = ButtonDisplay.Hide;
                e.NewCell.Button.ContextButtonDisplay = ButtonDisplay.Hide;
            }
        }

        private void ProjectClipsService_ClipsChanged( object sender, EventArgs e )
        {
            UpdateStatusBar();
        }

        private void ProjectClipsService_CaretClipChanged( object sender, EventArgs e )
        {
            // Activation comes first: the enable state reads the opened media and the status bar
            // reads the stream info that activation fills in.
            ActivateCaretMedia();
            UpdateControlEnableState();
            UpdateStatusBar();
        }

        private void CaretMediaProperty_MediaRangeChanged( object sender, EventArgs e )
        {
            // The user's range edit is copied into the clip before the status bar reformats the
            // range and duration.
            UpdateCaretMedia();
            UpdateStatusBar();
        }

		private void cameraRibbonGroupComboBox_SelectedIndexChanged( object sender, EventArgs e )
		{
			if( DisableNotifyCount == 0 && !DesignMode ) {
				CameraIntrinsicPresets.SelectedIndex = cameraRibbonGroupComboBox.SelectedIndex;
				UpdateStatusBar();

                // Preset index 0 is treated as no distortion: a result-only view switches back to
                // source, and any other preset moves a source-only view to the result; compare
                // view is left as it is.
                bool noDistort = CameraIntrinsicPresets.SelectedIndex == 0;
                if( noDistort ) {
                    if( SplitscreenControl.SelectedMode == SplitscreenControlComponent.SplitscreenMode.TargetOnly ) {
                        SplitscreenControl.SelectedMode = SplitscreenControlComponent.SplitscreenMode.SourceOnly;
                    }
                }
                else {
                    if( SplitscreenControl.SelectedMode == SplitscreenControlComponent.SplitscreenMode.SourceOnly && cameraRibbonGroupComboBox.SelectedIndex > 0 ) {
                        SplitscreenControl.SelectedMode = SplitscreenControlComponent.SplitscreenMode.TargetOnly;
                    }
                }
			}            
		}

		private void CameraIntrinsicPresets_SelectedIndexChanged( object sender, EventArgs e )
		{
			if( DisableNotifyCount == 0 && !DesignMode ) {
                videoFrameView.Invalidate();
                // Mirrors the presets selection into the combo box, the reverse direction of the
                // combo handler above.
                cameraRibbonGroupComboBox.SelectedIndex = CameraIntrinsicPresets.SelectedIndex;
				UpdateControlEnableState();
				UpdateStatusBar();
			}
		}

		private void CameraIntrinsicPresets_Modified( object sender, EventArgs e )
		{
			if( DisableNotifyCount == 0 && !DesignMode ) {
				// Refreshes the combo items' values after a preset changed; false means the item
				// structure is unchanged.
				cameraIntrinsicPresetsBindingSource.ResetBindings( false );
				UpdateControlEnableState();
				UpdateStatusBar();
			}
		}

		private void splitscreenModeRibbonGroupButton_Click( object sender, EventArgs e )
		{
			if( DisableNotifyCount == 0 && !DesignMode ) {
                KryptonRibbonGroupButton b = (KryptonRibbonGroupButton)sender;
				// The mode comes from the Tag set in UpdateSplitscreenButtonState; the check
				// states are then corrected through ModeChanged.
				SplitscreenControl.SelectedMode = (SplitscreenControlComponent.SplitscreenMode)b.Tag;
			}
		}

        private void SplitscreenControl_ModeChanged( object sender, EventArgs e ) {
            if( DisableNotifyCount == 0 && !DesignMode ) {
				UpdateSplitscreenButtonState();
                // Repaint is needed because the overlay and the analysis in FrameToBitmap depend
                // on the mode.
                videoFrameView.Invalidate();
            }
		}

		private void CaretMediaService_MediaChanged( object sender, EventArgs e )
		{
			// Removes the startup or welcome text as soon as any media is loaded.
			videoFrameView.ClearDisplayExtraText();
		}

		private void CameraIntrinsic_CameraChanged( object sender, EventArgs e )
		{
			if( DisableNotifyCount == 0 && !DesignMode ) {
				UpdateStatusBar();
				videoFrameView.Invalidate();
			}
		}

		private void ProjectManager_CurrentProjectChanged( object sender, EventArgs e )
		{
			// Muted for a full refresh after a project switch, including the project opened in the
			// constructor, which also sets the split-screen tags and check states.
			++DisableNotifyCount;
			UpdateStatusBar();
			ActivateCaretMedia();
			UpdateControlEnableState();
			UpdateSplitscreenButtonState();
			--DisableNotifyCount;
		}

		private void CaretMediaService_WaitingChanged( object sender, EventArgs e )
		{
			// At most one wait cursor span is held; repeated Waiting true events reuse it and
			// false releases it.
			if( CaretMediaService.Waiting ) {
				if( WaitObject == null ) {
					WaitObject = new WaitCursorSpan();
				}
			}
            else {
				if( WaitObject != null ) {
					WaitObject.Dispose();
					WaitObject = null;
				}
            }
		}

		private void editCameraRibbonGroupButton_Click( object sender, EventArgs e )
		{
			PerformEditIntrinsicPreset();
		}

		private void analysisRibbonGroupButton_Click( object sender, EventArgs e )
		{
			PerformAnalsis();
		}

		private void editCamPresetsRibbonGroupButton_Click( object sender, EventArgs e )
		{
			PerformEditIntrinsicPreset();
		}

        private void kryptonWorkspaceCell3_SelectedPageChanged( object sender, EventArgs e ) {
            KryptonNavigator cell = (KryptonNavigator)sender;
            // Showing the calibration grid brings up the tips page in the other cell.
            if( cell.SelectedPage == calibrartionGridPage ) {
                kryptonWorkspaceCell4.SelectedPage = tipsPage;
            }
        }

        private void helpButtonSpecAny_Click( object sender, EventArgs e ) {
            ShowHelp( 0 );
        }

        private void recordTipLinkLabel_LinkClicked( object sender, EventArgs e ) {
            ShowHelp( 1001 );
        }

        private void tipLinkLabel_LinkClicked( object sender, EventArgs e ) {
            ShowHelp( 1002 );
        }

        private void kryptonWorkspaceCell4_SelectedPageChanged( object sender, EventArgs e ) {
            // The instruction video is opened lazily the first time the tips page is shown; after
            // that FileName is set and it is not reopened.
            if( kryptonWorkspaceCell4.SelectedPage == tipsPage && string.IsNullOrEmpty( instructionEmbeddedPlayer.FileName ) ) {
                instructionEmbeddedPlayer.Open( Program.InstructionVideoPath );
            }
        }
		#endregion
    }
}
