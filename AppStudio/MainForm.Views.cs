/*
 * Keeps the main window's ribbon controls, menus and captions in step with the frame view, the
 * timeline layer view, the project manager and the media services, and opens the modal settings
 * dialogs and the floating tool windows. Most Update methods only read service state and copy it
 * into controls; those that set control values raise DisableNotifyCount in a try/finally, so the
 * count returns to its earlier value even when a setter throws. Tool windows are built on demand
 * by CreateToolWindow from a window ID. The frame view tool window takes the frameView control out
 * of the viewer split container and gives it back when it closes. Overlays on the frame view are
 * held one at a time in mFrameViewOverlayControl and always replaced through
 * CloseFrameViewOverlayControl.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Ribbon;

using melveLia;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.Krypton.PaletteShells;
using melveLia.pSystemClr.ContainerClr;
using melveLia.pProject;
using melveLia.VidInpaintUI;
using AppStudio.Properties;

namespace AppStudio
{
	/// <summary>
	/// The application's main window.
	/// </summary>
	public partial class MainForm : KryptonForm, IAppKeyCodeHandler
    {

        /// <summary>
        /// Registers the controls with the custom palette and activates it.
        /// </summary>
        private void InitStyle()
		{
            // For the wrapper controls, the inner ListView or TreeView is registered rather than
            // the wrapper itself, so the palette styles the inner list.
            kryptonCustomPalette.AddStyleControl(ribbon);
            kryptonCustomPalette.AddStyleControl(mediaBinSourceListView.ListView);
            kryptonCustomPalette.AddStyleControl(mediaBinTargetListView.ListView);
            kryptonCustomPalette.AddStyleControl(imageSourceMediaBinListView.ListView);
            kryptonCustomPalette.AddStyleControl(presetValueTreeView.TreeView);
            kryptonCustomPalette.AddStyleControl(timelineTreeView.TreeView);
            kryptonCustomPalette.AddStyleControl(layerListView.ListView);
            kryptonCustomPalette.AddStyleControl(needEditControl.ListView);
            kryptonCustomPalette.AddStyleControl(dataFilterListView.InnerListView);
            kryptonCustomPalette.AddStyleControl(contentRecordListView.ListView);
            kryptonCustomPalette.AddStyleControl(undoProtocolListView.ListView);

            // The frame view is styled through a palette shell rather than AddStyleControl, using
            // the default value of the shell's StyleType enum.
            kryptonCustomPalette.AddPaletteShell(new FrameViewPaletteShell(frameView, default(FrameViewPaletteShell.StyleType)));

            // use our custom palette
            timeRuler.CustomPalette = kryptonCustomPalette;
            timeCodeEdit.CustomPalette = kryptonCustomPalette;
            playCtrl.CustomPalette = kryptonCustomPalette;
            mediaInfoTable.CustomPalette = kryptonCustomPalette;

            // load the palette settings and activate them
            kryptonCustomPalette.LoadXmlAndActivate();
        }
        
        /// <summary>
        /// Builds a caption such as "clip.mp4   (1/2  Pause Image Size)" for the viewer page and
        /// also for the floating frame view window while it exists. It does nothing until the form
        /// is initialized.
        /// </summary>
        private void UpdateViewerLabel()
        {
            if (!this.Initialized)
                return;

			// With no media loaded the name part is a single space, so the caption then starts
			// with a space and the scale part.
			string title = " ";

			if( mediaService.Media != null )
				title = Path.GetFileName( mediaService.Media.Path );
			float scale;
			string suffix;

			// The playback scale applies only while playing outside teach-in mode; playback in
			// teach-in mode reports the pause scale and label.
			if( mediaProperty.Playing && !vidInpEditMask.TeachInMode )
			{
				scale = frameView.MaximumPlaybackRenderScale;
				suffix = Localize.Status_PlaybackImageSize_C0BC0F9F2B154C17AA3AA148C3475344/*Playback Image Size*/;
			}
			else
			{
				scale = frameView.MaximumPauseRenderScale;
				suffix = Localize.Status_PauseImageSize_A6098D93CB0E459EB37F216CCCC3C6A1/*Pause Image Size*/;
			}
			// The render scale is shown as a reciprocal: a scale of 0.5 gives 1/0.5 = 2, shown as
			// "(1/2"; 0.3 gives 3.33, which rounds to 3.
			int scaleTxt = (int)Math.Round( 1 / scale );

			title += "   (1/";
			title += scaleTxt.ToString();
			title += "  ";
			title += suffix;
			title += ")";

			viewerPage.Text = title;
			if (FlowFrameViewForm != null)
				FlowFrameViewForm.Text = title;
		}
		/// <summary>
		/// An unsaved project shows "AppTitle*" when modified. A saved one shows the stored
		/// ProjectFileName first, for example "shot.prj* -- AppTitle" when modified and "shot.prj
		/// -- AppTitle" when not.
		/// </summary>
		private void UpdateAppWindowTitle()
        {
            if (this.Initialized)
            {
                if (string.IsNullOrEmpty(projectManager.ProjectFileName))
                    this.Text = AppTitle + (projectManager.CurrentProjectModified ? "*" : "");
                else
                    this.Text = projectManager.ProjectFileName + (projectManager.CurrentProjectModified ? "* -- " : " -- ") + AppTitle;
            }
        }

        /// <summary>
        /// Passes the slider value as the zoom factor and Point.Empty as the point argument, with
        /// notifications counted down around the call.
        /// </summary>
        private void UpdateViewZoom()
        {
				try
				{
					// A counter rather than a flag lets these update blocks nest; each increment
					// is matched by the decrement in finally.
					DisableNotifyCount++;
                    frameView.SetDisplayZoomWithEnlargement((float)toolStripZoomSlider.Value, System.Drawing.Point.Empty);
                }
                finally
                {
					DisableNotifyCount--;
				}
		}

        private void UpdateToolWindowControlState()
        {
            // The ribbon button's checked state mirrors whether the tool window manager reports
            // the effect keyframes window as open.
            toolEffectKeyframesRibbonGroupButton.Checked = toolWindowManager.IsWindowOpened(ToolWindowID_EffectKeyframes); 
        }

        /// <summary>
        /// Guid.Empty means the normal display. Each radio button compares the frame view's display
        /// type with one display-type constant, so a GUID matching none of the five constants
        /// leaves every button unchecked.
        /// </summary>
        private void UpdateDisplayType()
		{
			try
			{
				DisableNotifyCount++;
				Guid dispType = frameView.DisplayType;

				normalDisplayTypeContextMenuRadioButton.Checked =				dispType == Guid.Empty;
				anaglyphDisplayTypeContextMenuRadioButton.Checked =				dispType == melveLia.MedullaClr.MediaClr.MediaParam.MediaDisplayType_AnaglpyhRC;
				depthMixDisplayTypeContextMenuRadioButton.Checked =				dispType == melveLia.MedullaClr.MediaClr.MediaParam.MediaDisplayType_AnaglpyhContrast;
				leftEyeDisplayTypeContextMenuRadioButton.Checked =				dispType == melveLia.MedullaClr.MediaClr.MediaParam.MediaDisplayType_OnlyLeftEye;
				rightEyeDisplayTypeContextMenuRadioButton.Checked =				dispType == melveLia.MedullaClr.MediaClr.MediaParam.MediaDisplayType_OnlyRightEye;
			}
			finally
			{
				DisableNotifyCount--;
			}
		}

		/// <summary>
		/// Shows the zero parallax depth as a percentage in the ribbon numeric box. For example, a
		/// depth of 0.35 becomes 35, and 1.5 becomes 150, which is then cut to the control's
		/// Maximum.
		/// </summary>
		private void UpdateZeroParallax()
		{
			try
			{
				DisableNotifyCount++;

				decimal value = (decimal)( frameView.ZeroParallaxDepth * 100 );
				// The value is clamped into the control's Minimum..Maximum range before it is
				// assigned, so an out-of-range depth is shown as the nearest limit.
				value = Math.Min( value, zeroParallaxRibbonGroupNumericUpDown.Maximum );
				value = Math.Max( value, zeroParallaxRibbonGroupNumericUpDown.Minimum );
				zeroParallaxRibbonGroupNumericUpDown.Value = value;
			}
			finally
			{
				DisableNotifyCount--;
			}
		}

        private void Update3DControlState()
		{
			// The 3D group appears for spherical or stereo media. Its first line of controls
			// appears only when both are true, and the grid check box only for spherical media.
			v3dRibbonGroup.Visible =							frameView.Spherical || frameView.S3D;
			v3dRibbonGroupLines1.Visible =						frameView.Spherical && frameView.S3D;
			showGridRibbonGroupCheckBox.Visible =				frameView.Spherical;
		}

		/// <summary>
		/// The keyframe check box has three states: Checked when keyframes are shown and showing is
		/// enabled, Indeterminate when they are shown but showing is disabled, and Unchecked
		/// whenever they are not shown.
		/// </summary>
		private void UpdateTimelineOptions()
		{
			if(vidInpLayerView.ShowKeyframesEnabled )
				keyframeModeRibbonGroupCheckBox.CheckState = vidInpLayerView.ShowKeyframes ? CheckState.Checked : CheckState.Unchecked;
			else
				keyframeModeRibbonGroupCheckBox.CheckState = vidInpLayerView.ShowKeyframes ? CheckState.Indeterminate : CheckState.Unchecked;
            showCompactTimelineRibbonGroupCheckBox.Checked = vidInpLayerView.ShowCompactTracks;
		}

		private void UpdateRulerLayout() 
		{
			// Only the height is changed, to the ruler's preferred height; the current width is
			// kept.
			timeRuler.Size = new Size( timeRuler.Width, timeRuler.PreferredSize.Height );
		}

		/// <summary>
		/// Checks the menu item whose descriptor ID equals the layer view's current effect
		/// parameter ID and copies that item's name to the ribbon button. If no item matches, every
		/// item is unchecked and the button keeps its old text.
		/// </summary>
		private void UpdateKeyframeFxParamIDMenu()
		{
			Guid id = vidInpLayerView.ShowFxParameterID;
			// The foreach casts every menu item to KryptonContextMenuCheckBox and every Tag to
			// FxParamIDDsc, so an item of another kind or another Tag type throws an
			// InvalidCastException here.
			foreach( KryptonContextMenuCheckBox item in keyframeFxParamIDContextMenu.Items )
			{
				FxParamIDDsc dsc = ( FxParamIDDsc )item.Tag;

				item.Checked = id == dsc.ID;
				if( item.Checked )
					keyframesFxParamIDRibbonGroupButton.TextLine1 = dsc.Name;
			}
		}

        //
        // Dialog function

        private void PerformLoadPresets()
        {
            // Auto-saving of changed values is switched on before the presets are loaded.
            presetService.AutoSaveChangedValues = true;
            presetService.AutoLoad();
        }
        /// <summary>
        /// Needs a project file that exists on disk and shows a message otherwise. The y-frame file
        /// sits beside it: for project file shot.prj the dialog gets shot-yframes.dat in the same
        /// directory. The dialog result is not read.
        /// </summary>
        private void PerformSaveYFrame()
        { 
            if (string.IsNullOrEmpty(projectManager.ProjectFileName) || !System.IO.File.Exists(projectManager.ProjectFileName))
            {
                MessageBox.Show("The Project isn't saved yet - there is no Project-Filename.");
                return;
            }

            string pathPlusDir = Path.GetDirectoryName(projectManager.ProjectFileName);
            string projectFileNameCore = Path.GetFileNameWithoutExtension(projectManager.ProjectFileName);
            var filename = Path.Combine(pathPlusDir, projectFileNameCore + "-yframes.dat");

			using (melveLia.VidInpaintUI.FormSaveYFrame f = new melveLia.VidInpaintUI.FormSaveYFrame())
			{
				f.Service = vidInpaintMediaService;
				f.FileName = filename;
				f.ShowDialog();
			}
        }
        /// <summary>
        /// Opens a tabbed modal dialog with a Basics page and a Video page for the given clips. Any
        /// exception is passed to VerboseException and not rethrown. Both pages are disposed in
        /// finally, including when the dialog never opened.
        /// </summary>
        private void ShowSourceClipProperties(MediaClip[] clips)
		{
			PropPageMediaClipBasics	propPageMediaClipBasics = null;
			PropPageMediaClipVidProps	propPageMediaClipVidProps = null;

			// The pages are created inside the try, so if the second constructor throws, the
			// finally block disposes only the first page.
			try
			{
				propPageMediaClipBasics = new PropPageMediaClipBasics();
				propPageMediaClipVidProps = new PropPageMediaClipVidProps();
				propPageMediaClipBasics.Clips =				clips;
				propPageMediaClipBasics.MediaBin =			mediaBinSource;
				propPageMediaClipVidProps.Clips =			clips;
				propPageMediaClipVidProps.MediaService =	mediaService;
				propPageMediaClipVidProps.UndoService =		medullaUndoService;
				propPageMediaClipVidProps.MediaBin =		mediaBinSource;

				// Both pages are put into initialization mode before stream info is refreshed and
				// edit flags are set. EndInit follows only once their tab titles are set, right
				// before they are added to the form.
				propPageMediaClipBasics.BeginInit();
				propPageMediaClipVidProps.BeginInit();

				// The stream info of each clip is refreshed under a wait cursor so the pages open
				// with current stream data; an empty array refreshes nothing.
				using( new WaitCursorSpan() )
                {
					foreach( MediaClip clip in clips )
						MediaBinComponent.PerformUpdateClipStreamInfo( clip, false );
				}

				propPageMediaClipBasics.EditTimeCodeOffset = true;
				propPageMediaClipBasics.EditCutRange =		false;
				propPageMediaClipBasics.EditFilePath =		true;
				propPageMediaClipBasics.EditCryption =		true;

				propPageMediaClipVidProps.ImmediatelyApply = false;
				propPageMediaClipVidProps.EditCameraType = true;
				propPageMediaClipVidProps.EditFramePacking = true;
				propPageMediaClipVidProps.EditInterpupillaryDistance = true;
				propPageMediaClipVidProps.EditInterpupillaryDistance = true;
				propPageMediaClipVidProps.EditSphericalCamera = true;

				using( FormTabProperties f = new FormTabProperties() )
				{
					f.Text =							Localize.Standard_Properties_F1240761E54147B9BB2AE218CC953126/*Properties*/;
					// A fixed WindowID, so every opening of this dialog uses the same window
					// identifier.
					f.WindowID =						new Guid("{5F5ACE2E-7DA4-4a6d-B557-54E87A9EDF82}");
					f.ShowApplyButton =					true;
					f.UndoService =						this.medullaUndoService;
					propPageMediaClipBasics.Text =		Localize.Standard_Basics_B05594F8A07A4E558735C815E910CA8F/*Basics*/;
					propPageMediaClipVidProps.Text =	Localize.Status_Video_60FC82C9018647CDABE68F0E2D490F1B/*Video*/;

					propPageMediaClipBasics.EndInit();
					propPageMediaClipVidProps.EndInit();

					f.Pages.Add( propPageMediaClipBasics );
					f.Pages.Add( propPageMediaClipVidProps );
                	f.ShowDialog( this );
				}
			}
			catch( Exception err )
			{
                melveLia.MedullaClr.Medulla.VerboseException(err);
			}
            finally
			{
				if( propPageMediaClipBasics != null )
					propPageMediaClipBasics.Dispose();
				if( propPageMediaClipVidProps != null )
					propPageMediaClipVidProps.Dispose();
			}

		}

        /// <summary>
        /// Builds a settings tree: Project (Autosave, TimeCode), UserInterface, Input Device
        /// (Pedals, MIDI) and Edit (tracker grid, Layer). The Input Device node is added only when
        /// FeatureInputDeviceAllowed. The id argument picks the item that starts selected. After
        /// the dialog closes the pages are disposed and the workspace saved; an exception is
        /// reported and skips both.
        /// </summary>
        private void PerformAppProperties(AppPropID id)
        {
            try
			{

				PropPageMediaProject pageTimeCode		= new PropPageMediaProject();
				CommonItem treeItemTimeCode				= new CommonItem( Localize.Standard_TimeCode_F6F41AFEF0964495A907753D4C5CDC55/*TimeCode*/ );
				// Each leaf item carries its page in Properties, keyed by the GUID of the
				// IPropertryPage interface type.
				treeItemTimeCode.Properties.Add( typeof( IPropertryPage ).GUID, pageTimeCode );
				pageTimeCode.EditTimecodeFormat = true;

				PropPageMediaProject pageProjectAutoSave = new PropPageMediaProject();
                CommonItem treeItemProjectAutoSave = new CommonItem(Localize.Standard_ProjectAutosave_C6911F6328CA44C9B8BAE2F3470CDA21/*Project Autosave*/);
				treeItemProjectAutoSave.Properties.Add( typeof( IPropertryPage ).GUID, pageProjectAutoSave );


				PropPageTrackerSettings pageTrackerSettings = new PropPageTrackerSettings();
				// The tree labels for the tracker and user pages come from the pages' own Text.
				CommonItem treeItemTrackerGridSize = new CommonItem( pageTrackerSettings.Text );
				treeItemTrackerGridSize.Properties.Add( typeof( IPropertryPage ).GUID, pageTrackerSettings );

            	
				PropPageUserCustomize pagePropUserCustomize		= new PropPageUserCustomize();
				CommonItem treeItemPropUserCustomize			= new CommonItem( pagePropUserCustomize.Text );
				treeItemPropUserCustomize.Properties.Add( typeof( IPropertryPage ).GUID, pagePropUserCustomize );
				pagePropUserCustomize.EditMouseWheelForward		= true;
				pagePropUserCustomize.EditNumBlockNavigation	= true;
				pagePropUserCustomize.EditShowTimeSpan			= true;

				PropPageEditCustomize pagePropEditCustomize		= new PropPageEditCustomize();
				CommonItem treeItemPropEditCustomize			= new CommonItem( Localize.Standard_Layer_D80E980E8C0A48038082F3C35103B5EF/*Layer*/ );
				treeItemPropEditCustomize.Properties.Add( typeof( IPropertryPage ).GUID, pagePropEditCustomize );
				pagePropEditCustomize.VidInpaintMediaService	= vidInpaintMediaService;
				pagePropEditCustomize.EditNewLayerAtCursor		= true;

				PropPageMediaCtrlDeviceCustomize pageCtrlDevice	= new PropPageMediaCtrlDeviceCustomize();
				CommonItem treeItemCtrlDevice					= new CommonItem( "Pedals" );
				treeItemCtrlDevice.Properties.Add( typeof( IPropertryPage ).GUID, pageCtrlDevice );

				PropPageMediaMIDIconfig pageMIDIDevice			= new PropPageMediaMIDIconfig();
				CommonItem treeItemMIDIDevice					= new CommonItem( "MIDI" );
				treeItemMIDIDevice.Properties.Add( typeof( IPropertryPage ).GUID, pageMIDIDevice );

				pageProjectAutoSave.ProjectManager			= projectManager;
				pageProjectAutoSave.EditProjectAutoSave		= true;
				pageProjectAutoSave.EditProjectBackup		= true;


				pageTrackerSettings.EditGridSize					= true;
				pageTrackerSettings.EditTrackerType					= false;
				pageTrackerSettings.VidInpaintMediaService			= vidInpaintMediaService;


				CommonItem treeItemInputDevice = new CommonItem( Localize.Standard_InputDevice_AA0D180C082841DEB482CE1C4B36C479/*Input Device*/ );
                treeItemInputDevice.Items.Add( treeItemCtrlDevice );
                treeItemInputDevice.Items.Add( treeItemMIDIDevice );

				CommonItem treeItemProject = new CommonItem( Localize.Standard_Project_6579A3CF10694AB8AF7183CF3841A230/*Project*/ );
                treeItemProject.Items.Add(treeItemProjectAutoSave);
                treeItemProject.Items.Add(treeItemTimeCode);
                
				CommonItem treeItemUserInterface = new CommonItem( Localize.Standard_UserInterface_AC97429A97BE4BF88B3AC19883D98B51/*UserInterface*/ );
                treeItemUserInterface.Items.Add( treeItemPropUserCustomize );

				CommonItem treeItemCategoryEdit = new CommonItem( Localize.Button_Edit_3A3E98B6035F4DB5BD6BEE317044D685/*Edit*/ );
				treeItemCategoryEdit.Items.Add( treeItemTrackerGridSize );
				treeItemCategoryEdit.Items.Add( treeItemPropEditCustomize );

				using( FormCommonItemProperties f = new FormCommonItemProperties() )
				{
                	f.Text = Localize.Standard_ProjectSettings_37C81F9F1B0649D1AC555DF592153337/*Project Settings*/;
					f.Image = Resources.Settings16;
					f.ShowIcon = true;
					f.WindowID = new Guid("{75A792A9-5CB4-4541-A7EB-67A91CC5B59B}");
					f.ShowApplyButton = true;
					f.Items.Add( treeItemProject );
					f.Items.Add( treeItemUserInterface );
					if (FeatureInputDeviceAllowed)
						f.Items.Add(treeItemInputDevice);
					f.Items.Add(treeItemCategoryEdit);

					// The device pages are wired inside the using block because the pedal page
					// takes the dialog form itself as its MainForm.
					pageCtrlDevice.MainForm						= f;
					pageCtrlDevice.MediaInputDevice				= mediaJoystickInputDevice;
					pageCtrlDevice.RibbonMediaTranscodeUIGrear	= ribbonMediaTranscodeUIGrear;

					pageMIDIDevice.MediaInputDevice             = mediaMidiInputDevice;
					pageMIDIDevice.RibbonMediaTranscodeUIGrear  = ribbonMediaTranscodeUIGrear;

                	// Device selects the Input Device category node. Layer and any other value
                	// select the Layer page under Edit.
                	switch( id )
					{
						case AppPropID.Device:
							f.SelectItem( treeItemInputDevice );
							break;

						case AppPropID.Layer:
						default:
							f.SelectItem( treeItemPropEditCustomize );
							break;
					}
					f.ShowDialog( this ); 	

					// The pages are disposed after the modal dialog returns but while the form
					// still exists, before its own disposal at the end of the using block.
					pageTimeCode.Dispose();
					pageProjectAutoSave.Dispose();
					pageTrackerSettings.Dispose();
					pagePropUserCustomize.Dispose();
					pagePropEditCustomize.Dispose();
					pageCtrlDevice.Dispose();
					pageMIDIDevice.Dispose();
				}

				// The workspace is saved after every close of the dialog, whatever button ended
				// it.
				SaveWorkspace();
			}
			catch( Exception err )
			{
                melveLia.MedullaClr.Medulla.VerboseException(err);
			}
        }

        /// <summary>
        /// Builds, but does not show, the sizable effect keyframes tool window. A new
        /// KeyframeRangeEditController over vidInpaintMediaService serves as the page's parameter
        /// control and supplies the parameters listed on the page. The page is handed to the form
        /// both as a component and as a tab page.
        /// </summary>
        private Form CreateToolWindowEffectKeyframes()
        {
            FormTabProperties f = new FormTabProperties();
            melveLia.VidInpaintUI.KeyframeRangeEditController keyframeRangeEditController = new melveLia.VidInpaintUI.KeyframeRangeEditController(vidInpaintMediaService);

            f.SetupSizableToolWindow();
            f.PaddingInnerPanel = 0;

            f.WindowID = ToolWindowID_EffectKeyframes;
            {
                PropPageKeyframeRangeEdit pageKeyframes = new PropPageKeyframeRangeEdit();

                pageKeyframes.ToolStripVisible = true;
                pageKeyframes.ProcentModeVisible = true;
                pageKeyframes.AddBoundsKeyframesButtonVisible = true;
                pageKeyframes.DeleteKeyframesButtonVisible = true;
                pageKeyframes.MediaProperty = mediaProperty;
                pageKeyframes.ParameterControl = keyframeRangeEditController;

                f.Text = Localize.Standard_EffectLift_3AA3281C89324A5AAE9B0AE0C6F5AC4A/*Effect Lift*/;

                {
                    // Each parameter the controller enumerates is added to the page in the
                    // controller's order.
                    foreach( PropPageKeyframeRangeEdit.Parameter param in keyframeRangeEditController )
                        pageKeyframes.AddParameter( param );
                }
                f.AddComponent( pageKeyframes );
                f.Pages.Add( pageKeyframes );
            }

            return f;
        }

        /// <summary>
        /// Maps a tool window ID to its factory and returns null for any ID that is not one of the
        /// three known ones.
        /// </summary>
        private Form CreateToolWindow(Guid windowID)
        {
            Form f = null;

            if (windowID == ToolWindowID_EffectKeyframes)
                f = CreateToolWindowEffectKeyframes();
            else if (windowID == ToolWindowID_FrameView)
                f = CreateToolWindowFrameView();
            else if (windowID == ToolWindowID_AILayers)
                f = CreateToolWindowTrackBuilder();

            return f;
        }
        /// <summary>
        /// Opening and closing both go through the tool window manager; nothing here creates a
        /// window directly.
        /// </summary>
        private void ShowToolWindow(Guid windowID, bool show)
        {
            if (show)
                toolWindowManager.OpenWindow(windowID);
            else
                toolWindowManager.CloseWindow(windowID);
        }

        /// <summary>
        /// Moves the live frameView control into a new floating window and collapses the viewer
        /// panel it came from. The window is kept in FlowFrameViewForm so that UpdateViewerLabel
        /// also sets its caption. Focus handlers are attached here so the joystick device follows
        /// the frame view while it floats.
        /// </summary>
        private Form CreateToolWindowFrameView()
        {
            FlowFrameViewForm = new FormTabProperties();
            FlowFrameViewForm.WindowID = ToolWindowID_FrameView;

            FlowFrameViewForm.SetupSizableToolWindow();


            // move the frame view from its panel into the tool window
            this.frameView.Parent.Controls.Remove(this.frameView);
            // A control has one parent, so the frame view is first removed from its current panel
            // and then given to the tool window as its content, filling it.
            this.frameView.Dock = DockStyle.Fill;
            FlowFrameViewForm.SetAlternativeContentControl(this.frameView);


            FlowFrameViewForm.AddContextMenuTitelButton(this.FrameViewForm_ContextMenu);


            // register events of the tool window

            FlowFrameViewForm.FormClosing += FrameViewForm_FormClosing;
            FlowFrameViewForm.FormClosed += FrameViewForm_FormClosed;

            // The panel is collapsed because the frame view has just been moved out of it.
            this.viewerSplitContainer.Panel1Collapsed = true;
            this.frameViewFormButtonSpecNavigator.Type = PaletteButtonSpecStyle.ArrowDown; // mark control state with a style change


            // track the focus of the frame view

            this.frameView.GotFocus += FrameView_GotFocus;
            this.frameView.LostFocus += FrameView_LostFocus;

            // Copies the current viewer caption into the new window, which FlowFrameViewForm now
            // points to.
            this.UpdateViewerLabel();

            return FlowFrameViewForm;
        }
        /// <summary>
        /// Runs after FormClosing has already moved the frame view back. The focus handlers are
        /// removed because frameView outlives the tool window and the next
        /// CreateToolWindowFrameView adds them again; leaving them would make each focus change
        /// restart the device more than once.
        /// </summary>
        private void FrameViewForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // un-register focus events of the frame view

            this.frameView.GotFocus -= FrameView_GotFocus;
            this.frameView.LostFocus -= FrameView_LostFocus;

            // Clearing the field stops UpdateViewerLabel from writing to the closed window.
            FlowFrameViewForm = null; // assigned in this module
        }
        /// <summary>
        /// When the floating frame view loses focus, the joystick device is bound back to the main
        /// window and restarted.
        /// </summary>
        private void FrameView_LostFocus(object sender, EventArgs e)
        {
            this.mediaJoystickInputDevice.MainForm = this; // release device if any
            this.mediaJoystickInputDevice.Restart();
        }
        /// <summary>
        /// When the floating frame view gains focus, the joystick device is bound to the tool
        /// window and restarted; these handlers are attached only while FlowFrameViewForm is set.
        /// </summary>
        private void FrameView_GotFocus(object sender, EventArgs e)
        {
            this.mediaJoystickInputDevice.MainForm = FlowFrameViewForm; // allocate devise if any
            this.mediaJoystickInputDevice.Restart();
        }
        /// <summary>
        /// The frame view is moved back before the window closes. Closing a modeless form disposes
        /// it with its child controls, so without this step the frame view would be disposed along
        /// with the tool window.
        /// </summary>
        private void FrameViewForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // move the frame view back into the viewer panel
            this.frameView.Parent.Controls.Remove(this.frameView);
            this.frameView.Dock = DockStyle.Fill;
            this.viewerSplitContainer.Panel1.Controls.Add(this.frameView);
            this.viewerSplitContainer.Panel1Collapsed = false;
            this.frameViewFormButtonSpecNavigator.Type = PaletteButtonSpecStyle.ArrowUp; // mark control state with a style change
        }

        private void FrameViewForm_ContextMenu(object sender, System.EventArgs e)
        {
            frameViewOptionMenu.OpenContextMenu();
        }


        private void ShowToolWindowEffectKeyframes(bool show)
        {
            ShowToolWindow(ToolWindowID_EffectKeyframes, show);
        }
        private void ShowToolWindowFrameView(bool show)
        {
            ShowToolWindow(ToolWindowID_FrameView, show);

            // Focusing after opening raises GotFocus, which binds the joystick device to the new
            // tool window.
            if (show) frameView.Focus();
        }

        private void ShowToolWindowAILayers(bool show)
        {
            ShowToolWindow(ToolWindowID_AILayers, show);
        }
        /// <summary>
        /// Creates the AI layers tool window, sharing the service, the ribbon helper, the custom
        /// palette and the data service with this form.
        /// </summary>
        private Form CreateToolWindowTrackBuilder()
        {
            return new melveLia.VidInpaintUI.FormTrackBuilder()
            {
                Service = vidInpaintMediaService,
                UIGrear = ribbonMediaTranscodeUIGrear,
                CustomPalette = this.kryptonCustomPalette,
                DataService = dataService
            };
        }
        /// <summary>
        /// Opens the AI layers tool window. With Shift held, a caret clip in the source bin and no
        /// layers yet, it first refreshes that clip's stream info. For a video shorter than 1.0 in
        /// its duration units it then tries to build layers silently with an unshown track builder
        /// form, falling back to the tool window only when SilentProcess returns false.
        /// </summary>
        private void OpenDialogTrackBuilder()
        {
            bool execute = true;
            MediaClip firstClip = vidInpaintMediaService.SourceMediaBin.CaretClip;


            // shortcut: with Shift held, try to build the tracks silently
            if ((Control.ModifierKeys & Keys.Shift) != 0 		// Shift key held
            && firstClip != null 							    // there is a source clip
            && vidInpaintMediaService.LayerCount == 0      	// no layer
            ) 												// was created yet
            {
                // The stream info is refreshed before HasVideoStream and the duration are read, so
                // both describe the clip as it is now.
                melveLia.MedullaClr.MediaClr.Service.MediaBinComponent.PerformUpdateClipStreamInfo(firstClip, true);
                if (firstClip.HasVideoStream && firstClip.VideoStreamInf.Duration.Time < 1.0)
                {
                    execute = false; // mark execution status

                    using (melveLia.VidInpaintUI.FormTrackBuilder f = new melveLia.VidInpaintUI.FormTrackBuilder())
                    {
                        using (new WaitCursorSpan())
                        {
                            f.Service = vidInpaintMediaService;
                            f.UIGrear = ribbonMediaTranscodeUIGrear;
                            if (f.SilentProcess() == false)
                                execute = true; // try to open dialog
                        }
                    }
                    // The clip is selected only when the silent run produced at least one layer.
                    if (vidInpaintMediaService.LayerCount != 0) // layers were created
                        firstClip.Selected = true;
                }
            }
            if (execute)
            {
                // Closing before opening means an AI layers window that is already open is closed
                // and opened again rather than left as it was.
                this.ShowToolWindowAILayers(false);
                this.ShowToolWindowAILayers(true);
            }
        }

        /// <summary>
        /// Removes the overlay from the frame view, disposes it and clears the field; with no
        /// overlay it does nothing, so callers may call it unconditionally.
        /// </summary>
        private void CloseFrameViewOverlayControl()
        {
            if (mFrameViewOverlayControl != null)
            {
                frameView.Controls.Remove(mFrameViewOverlayControl);
                mFrameViewOverlayControl.Dispose();
                mFrameViewOverlayControl = null;
            }
        }
        /// <summary>
        /// Closes any existing overlay first, so the frame view holds at most one overlay control.
        /// </summary>
        private void OpenFrameViewNoMediaOverlay()
        {
            CloseFrameViewOverlayControl();

            mFrameViewOverlayControl = ribbonMediaTranscodeUIGrear.CreateImportMediaOverlayButton();
            frameView.Controls.Add(mFrameViewOverlayControl);
        }
        /// <summary>
        /// Shows a top-docked overlay with the first-step text and no button. The new control is
        /// created before the old overlay is closed, then stored in the field and added to the
        /// frame view.
        /// </summary>
        private void OpenFrameViewNoLayerOverlay()
        {
            OverlayButtonControl c = new OverlayButtonControl();

            // replace the current overlay control
            {
                CloseFrameViewOverlayControl();
                mFrameViewOverlayControl = c;
            }

            // customized settings
            c.Dock = DockStyle.Top;
            c.CommentText = Localize.Title_FirstStep_B0AE34E12B354B63A2DF67A1B00D3D0D;
            c.ButtonVisible = false;

            frameView.Controls.Add(mFrameViewOverlayControl);
        }

        /// <summary>
        /// Rebuilds the overlay only when the type changes or no overlay is shown. None just closes
        /// the current one. NoLayer shows an overlay only in Inpainter mode; in other modes the
        /// field stays null, so later NoLayer calls pass the check again and still show nothing.
        /// </summary>
        private void SetOverlayControl(OverlayControlType type)
        {
            if (OverlayControl != type || mFrameViewOverlayControl == null)
            {
                CloseFrameViewOverlayControl();

                OverlayControl = type;
                switch (OverlayControl)
                {
                    case OverlayControlType.NoMedia:
                        OpenFrameViewNoMediaOverlay();
                        break;

                    case OverlayControlType.NoLayer:
                        if (Mode == ModesEnum.Inpainter)
                            OpenFrameViewNoLayerOverlay();
                        break;
                }
            }
        }
        /// <summary>
        /// Picks the overlay by priority: NoMedia when the source bin has no clip list or an empty
        /// one, otherwise NoLayer when the inpaint service cannot render, otherwise None.
        /// </summary>
        private void UpdateFrameViewOverlay()
        {
            OverlayControlType type = OverlayControlType.None;

            // decide refresh
            if (mediaBinSource.BinClips == null || mediaBinSource.BinClips.Count == 0)
                type = OverlayControlType.NoMedia;
            else if (!vidInpaintMediaService.Renderable)
                type = OverlayControlType.NoLayer;

            SetOverlayControl(type);
        }

		private void ResetTimelineZoom()
		{
			timelineRulerService.ResetZoom();
		}

		/// <summary>
		/// The timeline ruler service's snapping flag is copied to both the time ruler and the
		/// layer view so the two stay in agreement.
		/// </summary>
		private void UpdateTimelineSnappingState()
		{
			bool snapping = timelineRulerService.Snapping;

			timeRuler.Snapping = snapping;
			vidInpLayerView.Snapping = snapping;
		}

        /// <summary>
        /// Replaces the current project with a new default project carrying a media extension and
        /// one VidInpaintProjectExt instance, registered under both the inpaint project interface
        /// and the units interface. The old project is deleted before the new one is opened, and
        /// the source media bin is cleared afterwards.
        /// </summary>
        private void CreateDefaultProject()
        {
            DefaultProject project = new DefaultProject();
            melveLia.MedullaClr.SDKClr.VidInpaintClr.VidInpaintProjectExt vidInpaintProjectExt = new melveLia.MedullaClr.SDKClr.VidInpaintClr.VidInpaintProjectExt();

            project.AddInterface(typeof(IMediaProjectExt), new MediaProjectExt());
            project.AddInterface(typeof(melveLia.MedullaClr.SDKClr.VidInpaintClr.IVidInpaintProjectExt), vidInpaintProjectExt);
            project.AddInterface(typeof(melveLia.pProject.IProjectExtensionUnits), vidInpaintProjectExt);

            projectManager.DeleteProject();
            projectManager.OpenProject(project);
            mediaBinSource.ClearBin( true );
        }


    }
}
