/*
 * Main-window behaviour for the stabilising ("deshake") editor: it sets up titles, help, ribbon
 * buttons and the message filter, then drives a workflow that opens media, analyses it, previews
 * the deshaked result and exports it. Ribbon buttons, drag-and-drop, navigator page changes and
 * workflow events all call the Perform* helpers. After each change they refresh the title, ribbon
 * enablement, status bar and progress display through the Update* methods. The IsInitializing flag
 * stays true until Load, so event handlers that fire while the form is being built do nothing.
 * Load then runs the startup chain: expiry check, codec check, startup dialog, and command-line
 * media opening.
 */
using System;
using System.IO;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Media;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using melveLia.Mercalli.Core;
using melveLia.Mercalli.DShow;
using melveLia.Mercalli.UI;
using DirectShowLib.Conversion;
using DirectShowLib.Conversion.Diagnostics;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;


namespace MercalliRibbon20SAL
{
	public partial class MercalliRibbonForm : KryptonForm, IMessageFilter
	{
		/// <summary>
		/// Cleared at the start of Load; the workflow, ribbon and navigator event handlers ignore
		/// events while it is true.
		/// </summary>
		private bool IsInitializing = true;
		/// <summary>
		/// Cached values from the last UpdateStatus refresh. Starting both at true means the first
		/// call refreshes the controls whenever neither analysis nor export is running.
		/// </summary>
		private bool mUpdateStatus_LastAnalysisRunning = true;
		private bool mUpdateStatus_LastExportRunning = true;
	
	
		public MercalliRibbonForm()
		{
			InitializeComponent();
			
			debugRibbonTab.Visible= false;
			clickBlocker.Enabled = false;
			analysisCancelRibbonGroupButton.Visible = false;

			// The form registers itself with hotKeys and, at the end of the constructor, as an
			// application-wide message filter through its IMessageFilter implementation.
			hotKeys.ActiveForm = this;

			// The full title adds the mid-length version and the filter revision. The short title
			// follows the media name in UpdateTitle. Debug builds mark both titles.
			AppBasisTitleName = FullProductText + " " + AssemblyMidVersion + "  Tech. r" + MercalliBaseFilterComponent.Revision;
			AppShortTitleName = FullProductText + " " + AssemblyShortVersion;
			RequesterTitleName = AssemblyProduct;

			if ( DebugMode )
			{
				AppBasisTitleName += " (Debug)";
				AppShortTitleName += " (Debug)";
			}

			// The dialog filter has three parts: video files matching Constant.MediaFileSuffixes,
			// then an "all" entry matching *.*.
			openMediaFileDialog.Filter = string.Format("{0}|{1}|{2}|*.*",Properties.Resources.VideoFiles, Constant.MediaFileSuffixes, Properties.Resources.All);

		
			Trace.WriteLine("Initialize: " + AssemblyProduct + " " + AssemblyFullVersion + "  Technology r" + MercalliBaseFilterComponent.Revision);
			Trace.Indent();
			Trace.WriteLine(Environment.OSVersion);
			Trace.WriteLine("ProcessorCount: "+Environment.ProcessorCount);
			Trace.Unindent();
			
			// Settings are corrected only at run time, never in the designer.
			if( !this.DesignMode)
			{
				CheckInstalled.CorrectWrongSettings( Observer.Default);
			}

			tipLinkLabel1.Text = Properties.Resources.Tip1;
			tipLinkLabel2.Text = Properties.Resources.Tip2;
			tipLinkLabel3.Text = Properties.Resources.Tip3;
			tipLinkLabel4.Text = Properties.Resources.Tip4;
			
			// Adds three button specs in code: an arrow button on the tip header group, and help
			// and about buttons on the ribbon.
			mTipExpandButtonSpec = new ButtonSpecHeaderGroup();
			mTipExpandButtonSpec.Type = PaletteButtonSpecStyle.ArrowUp;  
			mTipExpandButtonSpec.Click += new System.EventHandler(this.mTipExpandButtonSpec_Click);
			deshakeTipHeaderGroup.ButtonSpecs.Add(mTipExpandButtonSpec);

			mHelpButtonSpec = new ButtonSpecAny(); 
			mHelpButtonSpec.Image = MercalliRibbon20SAL.Properties.Resources.help16;
			mHelpButtonSpec.Click += new System.EventHandler(this.mHelpButtonSpec_Click);
			kryptonRibbon.ButtonSpecs.Add(mHelpButtonSpec);
			
			mAboutButtonSpec = new ButtonSpecAny(); 
			mAboutButtonSpec.Image = MercalliRibbon20SAL.Properties.Resources.information16;
			mAboutButtonSpec.Click += new System.EventHandler(this.mAboutButtonSpec_Click);
			kryptonRibbon.ButtonSpecs.Add(mAboutButtonSpec);

			Application.AddMessageFilter(this);
		}

		private void mHelpButtonSpec_Click(object sender, EventArgs e)
		{
			ShowExtraTip(1003);
		}
		
		private void mTipExpandButtonSpec_Click(object sender, EventArgs e)
		{
			UpdateUiExpands();
		}

		private void mAboutButtonSpec_Click(object sender, EventArgs e)
		{
			PerformAbout();
		}

		private void mDeshakeOptionExpandButtonSpec_Click(object sender, EventArgs e)
		{
			DeshakeOptionExpaned = !DeshakeOptionExpaned;
		}
		
		/// <summary>
		/// Expanded means the options panel (Panel2) of the split container is shown. Setting it
		/// also re-applies the other expand states.
		/// </summary>
		private bool DeshakeOptionExpaned
		{
			set
			{
				deshakeMainSplitContainer.Panel2Collapsed = !value;
				UpdateUiExpands();
			}
			
			get
			{
				return !deshakeMainSplitContainer.Panel2Collapsed;
			}
		}
		
		#region ExtraProductText

		/// <summary>
		/// Static pass-throughs to AboutForm, so product name, versions and expiry have a single
		/// source.
		/// </summary>
		public static Assembly MainAssembly
		{
			[DebuggerStepThrough] get{ return AboutForm.MainAssembly; }
		}
		
		public static string AssemblyFullVersion
		{
			[DebuggerStepThrough] get{ return AboutForm.AssemblyFullVersion; }
		}
		
		public static string AssemblyShortVersion
		{
			[DebuggerStepThrough] get{ return AboutForm.AssemblyShortVersion; }
		}
		
		public static string AssemblyMidVersion
		{
			[DebuggerStepThrough] get{ return AboutForm.AssemblyMidVersion; }
		}
		
		public static string AssemblyProduct
		{
			[DebuggerStepThrough] get{ return AboutForm.AssemblyProduct; }
		}
		
		public static string ExtraProductText
		{
			[DebuggerStepThrough] get{ return AboutForm.ExtraProductText; } 
			set{ AboutForm.ExtraProductText = value; } 
		}
		
		public static DateTime ExpireAt
		{
			[DebuggerStepThrough] get{ return AboutForm.ExpireAt; } 
			set{ AboutForm.ExpireAt = value; }
		}

		public static string FullProductText
		{
			[DebuggerStepThrough] get{ return AboutForm.FullProductText; }
		}
		
		#endregion

		#region Behaviour
		
		private void UpdateTitle()
		{
			if (toolStripProgressLabel.Visible)
			{
				this.Text = string.Format("{0} {1} -- {2}",toolStripProgressLabel.Text, Path.GetFileName(workflow.MediaFileName), AppShortTitleName);
			}
			else if (workflow.MediaLoaded)
			{
				this.Text = string.Format("{0} -- {1}",Path.GetFileName(workflow.MediaFileName), AppShortTitleName);
			}
			else
			{
				this.Text = AppBasisTitleName;
			}
		}
		
		private void ActivateMainWindow()
		{
			if( this.WindowState == FormWindowState.Minimized)
			{
				this.WindowState = FormWindowState.Normal;
			}

			this.Activate();
		}
		
		/// <summary>
		/// The logo banner shows only when the format panel is taller than 340 pixels of client
		/// height.
		/// </summary>
		private void UpdateDeshakeBannerVisible()
		{
			deshakeLogoBanner.Visible = (deshakeFormatPanel.ClientSize.Height > 340);
		}
		
		/// <summary>
		/// The "Export" ribbon context is selected only when export can be configured and no
		/// analysis is running; otherwise the empty context is selected. It is assigned only when
		/// it changes.
		/// </summary>
		private void UpdateStatus()
		{
			string context = "";

			if ( export.CanConfigureExport && !analysis.Running)
			{
				context += "Export";
			}

			if (kryptonRibbon.SelectedContext != context)
			{
				kryptonRibbon.SelectedContext = context;
			}

			// Control enablement is recomputed only when one of the cached workflow, analysis or
			// export states differs from the last refresh, so frequent calls stay cheap.
			if ( mUpdateStatus_LastAnalysisRunning != analysis.Running ||
				mUpdateStatus_LastExportRunning != export.Running || 
			     mUpdateStatus_LastWorkflowMediaLoaded != workflow.MediaLoaded ||
				mUpdateStatus_LastExportExportAble != export.ExportGraphAvailable || 
			     mUpdateStatus_LastWorkflowAnalysisRequired != workflow.AnalysisRequired ||
			     mUpdateStatus_LastAnalysisRequired != workflow.AnalysisRequired)
			{
				openMediaRibbonGroupButton.Visible = !export.Running && !analysis.Running;
				analysisCancelRibbonGroupButton.Visible = analysis.Running;
				
				// Playback and deshake controls need loaded media and no running task. Bypass and
				// split screen also need a finished analysis.
				bool enabled = !export.Running && !analysis.Running && workflow.MediaLoaded;

				startAnalysisRibbonGroupButton.Enabled = enabled && workflow.AnalysisRequired;

				profileRibbonGroupCustomControl.Enabled = enabled;
				sensorRibbonGroupCustomControl.Enabled = enabled;
				smoothRibbonGroupCustomControl.Enabled = enabled;
				suppressZoomRibbonGroupCustomControl.Enabled = enabled;
				
				playButton.Enabled = enabled;
				pauseButton.Enabled = enabled;
				bypassButton.Enabled = enabled;
				chartTypeVerticalControl.Enabled = enabled;

				bypassRibbonGroupCustomControl.Enabled = enabled && !workflow.AnalysisRequired;
				splitscreenRibbonGroupCustomControl.Enabled = enabled && !workflow.AnalysisRequired;
				viewRotationRibbonGroupCustomControl.Enabled = enabled;

				// Export start needs an export graph and no running task; cancel needs an export
				// that is running.
				exportStartRibbonGroupButton.Enabled = export.ExportGraphAvailable && !export.Running && !analysis.Running;
				exportCancelRibbonGroupButton.Enabled = export.ExportGraphAvailable && export.Running;

				mUpdateStatus_LastAnalysisRunning = analysis.Running;
				mUpdateStatus_LastExportRunning = export.Running;
				mUpdateStatus_LastWorkflowMediaLoaded = workflow.MediaLoaded;
				mUpdateStatus_LastWorkflowAnalysisRequired = workflow.AnalysisRequired;
				mUpdateStatus_LastExportExportAble = export.ExportGraphAvailable;
				mUpdateStatus_LastAnalysisRequired = workflow.AnalysisRequired;
			}
		}
		
		/// <summary>
		/// When the format is invalid, every label shows " - " except the size label, which shows
		/// the "no video" text. An empty field order is also shown as " - ".
		/// </summary>
		private void UpdateFormatStatusBar()
		{
			if ( formatComp.Valid)
			{
				string fieldOrder = KryptonInfoLabel.GetFieldOrderText( formatComp.FieldOrder );
				Size displaySize = deshakePreviewControl.DisplayVideoSize;
				
				if ( string.IsNullOrEmpty(fieldOrder)) fieldOrder = " - ";
				
				formatSizeToolStripStatusLabel.Text = KryptonInfoLabel.VidSizeText( formatComp.PixelVideoSize, formatComp.PixelAspectRatio, formatComp.Interlaced );
				formatDurationToolStripStatusLabel.Text = KryptonInfoLabel.GetDurantionText( formatComp.Duration, formatComp.Fps, true);
				formatFieldOrderToolStripStatusLabel.Text = fieldOrder;
				formatRateToolStripStatusLabel.Text = KryptonInfoLabel.FpsText( formatComp.Fps, true);

				// In the Deshake state the display label adds the preview's actual display size,
				// for example "… / 960x540".
				if( workflow.Status != WorkflowStatus.Deshake)
				{
					displaySizeToolStripStatusLabel.Text = KryptonInfoLabel.SizeText( formatComp.PixelVideoSize, formatComp.PixelAspectRatio );
				}
				else
				{
					displaySizeToolStripStatusLabel.Text = string.Format("{0} / {1}x{2}", KryptonInfoLabel.SizeText( formatComp.PixelVideoSize, formatComp.PixelAspectRatio ), displaySize.Width, displaySize.Height ) ;
				}
			}
			else
			{
				formatSizeToolStripStatusLabel.Text = Properties.Resources.NoVideoStatus;	
				formatDurationToolStripStatusLabel.Text = " - ";
				formatFieldOrderToolStripStatusLabel.Text = " - ";
				formatRateToolStripStatusLabel.Text = " - ";
				displaySizeToolStripStatusLabel.Text = " - ";
			}
		}
		
		private void UpdatePositionStatusBar()
		{
			// A frame rate of zero or less, or a running analysis, hides the working range;
			// otherwise it shows cut-in to cut-out as durations.
			if ( position.Fps <= 0 || workflow.Status == WorkflowStatus.Analysis)
			{
				rangeToolStripStatusLabel.Text = " - ";
			}
			else
			{
				rangeToolStripStatusLabel.Text = Properties.Resources.WorkingRange + ":  " +
					KryptonInfoLabel.GetDurantionText( position.CutIn, position.Fps, true) + " ... " +
						KryptonInfoLabel.GetDurantionText( position.CutOut, position.Fps, true);
			}
		}
		
		private void UpdateDisplayRateStatusBar()
		{
			if( !deshake.Playing)
			{
				displayToolStripStatusLabel.Text = Properties.Resources.DisplayStatus + ":";
				displayRateToolStripStatusLabel.Text = "";
			}
			else
			{
				// The playback rate is capped at the source frame rate, so a 31 fps measurement on
				// a 29.97 fps clip shows 29.97. Rates below 2 leave the label blank.
				decimal rate = deshake.CurrentPlaybackFrameRate;
				rate = Math.Min( rate, formatComp.Fps);
				
				if ( rate < 2)
				{
					displayRateToolStripStatusLabel.Text = "";
				}
				else
				{
					displayRateToolStripStatusLabel.Text = KryptonInfoLabel.FpsText(rate, true);
				}
			}
		}
		
		/// <summary>
		/// The title is recomputed because UpdateTitle includes the progress text only while the
		/// label is visible.
		/// </summary>
		private void HideProgress()
		{
			toolStripProgressBar.Visible = false;
			toolStripProgressLabel.Visible = false;
			UpdateTitle();
		}
		
		/// <summary>
		/// Progress starts as a marquee at 0%. It switches to blocks once SetProgress receives a
		/// positive value.
		/// </summary>
		private void ShowProgress()
		{
			toolStripProgressBar.Style = ProgressBarStyle.Marquee;
			toolStripProgressBar.Value = 0;
			toolStripProgressLabel.Text = "0%";
			
			toolStripProgressBar.Visible = true;
			toolStripProgressLabel.Visible = true;
		}
		
		/// <summary>
		/// The value is a fraction of the bar maximum. For 0.456 the bar is set to Maximum*0.456
		/// and the label to "46 %"-style text: (int)(45.6+0.5) = 46, followed by the comment. A
		/// value of zero or less keeps the marquee and the previous label but still refreshes the
		/// title.
		/// </summary>
		private void SetProgress( float value, string comment)
		{
			if ( comment == null)
				comment="";
			
			if ( value > 0 )
			{
				toolStripProgressBar.Style = ProgressBarStyle.Blocks;
				toolStripProgressBar.Value = (int)( toolStripProgressBar.Maximum * value);
				toolStripProgressLabel.Text = string.Format("{0}% {1}",(int)(value*100+0.5f), comment);
			}

			UpdateTitle();
		}
		
		private void SetProgress( float value)
		{
			SetProgress(value, "");
		}

		/// <summary>
		/// After a cancelled analysis the navigator returns to the deshake page. A cancelled export
		/// instead refocuses the current page.
		/// </summary>
		private void PerformCancelAnalysis()
		{
			workflow.Cancel();
			HideProgress();
			workflowNavigator.SelectedPage = deshakePage;
		}

		private void PerformCancelExport()
		{
			workflow.Cancel();
			HideProgress();
			RibbonTabWorkaround();
		}

		private void PerformExport( )
		{
			workflow.PerformAndStartExport();
		}
		
		private void PerformDeshake()
		{
			using( new WaitCursorSpan())
			{
				workflow.PerformDeshake();
			
				kryptonRibbon.SelectedTab = startRibbonTab;
			}
		}
		
		private void PerformAbout()
		{
			using(Form form = new AboutForm())
			{
				form.ShowDialog();
			}
		}

		/// <summary>
		/// The export side's media is closed before analysis begins, and the wait cursor covers
		/// both steps.
		/// </summary>
		private void PerformAnalysis()
		{
			using( new WaitCursorSpan())
			{
				export.CloseMedia();
				
				workflow.PerformAnalysis();
			}
		}

		/// <summary>
		/// CompensationWarningCount counts open compensation warnings. The preview signal is
		/// refreshed only when the count is reset or crosses between 0 and 1, so additional
		/// warnings on top of an open one cause no repaint.
		/// </summary>
		private void ResetCompensationWarning()
		{
			CompensationWarningCount = 0;
			UpdateTransformStat();
		}
			
		private void CloseCompensationWarning()
		{
			CompensationWarningCount--;
			if (CompensationWarningCount == 0)
			{
				UpdateTransformStat();
			}
		}
			
		private void OpenCompensationWarning()
		{
			CompensationWarningCount++;

			if (CompensationWarningCount == 1)
			{
				UpdateTransformStat();
			}
		}

		/// <summary>
		/// Mode 1 looks for &lt;program folder&gt;/&lt;loc&gt;/Mercalli20.chm; mode 0 and any other
		/// value look in &lt;program folder&gt;/Resources/&lt;loc&gt;/Mercalli20.chm. Returns null
		/// when the file is missing, and traces each probe.
		/// </summary>
		private string GetHelpFileViaLoc( string loc, int mode)
		{
			string path = Path.GetDirectoryName(MainAssembly.Location);
			
			switch( mode)
			{
				case 1:
					path = Path.Combine( path, loc);
					path = Path.Combine( path, "Mercalli20.chm");
					break;
				case 0:
				default:
					path = Path.Combine( path, "Resources");
					path = Path.Combine( path, loc);
					path = Path.Combine( path, "Mercalli20.chm");
					break;
			}

			bool exists = File.Exists(path);
			
			Trace.WriteLine("Check File: " + path+ "  " + (exists ? "Exists" : ""));
			
			if ( exists )
				return path;

			return null;
		}
		
		/// <summary>
		/// Tries the full UI culture name (e.g. "de-CH"), then its parent ("de"), then "en". The
		/// first existing file wins.
		/// </summary>
		private string GetHelpFile( int mode)
		{
			string file = null;
			
			#region CultureInfo
			
			if (string.IsNullOrEmpty(file))
			{
				file = GetHelpFileViaLoc(Thread.CurrentThread.CurrentUICulture.Name, mode);
			}
			
			if (string.IsNullOrEmpty(file))
			{
				file = GetHelpFileViaLoc(Thread.CurrentThread.CurrentUICulture.Parent.Name, mode);
			}
			
			if (string.IsNullOrEmpty(file))
			{
				file = GetHelpFileViaLoc("en", mode);
			}

			return file;
			
			#endregion
		}
		
		
		/// <summary>
		/// Every culture fallback of mode 0 is tried before mode 1, so a Resources/en file beats a
		/// culture-specific file in the program folder. When nothing is found, the help provider's
		/// namespace is left unset.
		/// </summary>
		private void DetectHelpFile()
		{
			string file = null;

			if ( string.IsNullOrEmpty(file))
			{
				file = GetHelpFile(0);
			}

			if ( string.IsNullOrEmpty(file))
			{
				file = GetHelpFile(1);
			}

			if ( string.IsNullOrEmpty(file))
			{
				DisableHelpParts();
				return;
			}
			
			helpProvider.HelpNamespace = file;
		}
		
		private void DisableHelpParts()
		{
		}

		/// <summary>
		/// Disposes the wait cursor held across workflow waiting periods, if one is held.
		/// workflow_WaitingChanged creates it.
		/// </summary>
		public void AbortWaiting()
		{
			if( mWaitCursorSpan != null)
			{
				mWaitCursorSpan.Dispose();
				mWaitCursorSpan = null;
			}
		}

		/// <summary>
		/// Flashes the preview four times: 80 ms warning, then 50 ms normal. Each pass blocks the
		/// calling thread for about 520 ms in total, so Refresh paints immediately instead of
		/// waiting for the message loop.
		/// </summary>
		private void QualityWarningEffect()
		{
			for( int i=0; i < 4; i++)
			{
				deshakePreviewControl.Signal = DeshakePreviewControl.SignalType.Warn;
				deshakePreviewControl.Refresh();
				
				Thread.Sleep(80);
				
				deshakePreviewControl.Signal = DeshakePreviewControl.SignalType.Normal;
				deshakePreviewControl.Refresh();
				
				Thread.Sleep(50);
			}
		}
		
		private void AnalysedWithWrongFieldOrder()
		{
			// The flag is cleared before the dialog is shown, so the user is asked only once per
			// detection.
			if ( workflow.PossibleWrongFieldOrder)
			{
				workflow.PossibleWrongFieldOrder = false;

				if (CustomDialogForm.ShowRetryCancelDialog(workflow.AnalysisWithWrongFieldOrderWarnText) == CustomDialogResult.OK)
				{
					workflow.SolvePossibleWrongFieldOrder();
				}
			}
		}
		
		private void TestAnalysedParams()
		{
		}
		
		
		#endregion

		#region Actions
		
		/// <summary>
		/// Help is located before media opens. Arguments are read from index 1, skipping the
		/// program path. "/media &lt;path&gt;" and any bare argument set the media path, and the
		/// last one wins. "/analysis" requests analysis after opening.
		/// </summary>
		private void OnAppStartup()
		{
			string mediaPath = null;
			bool analysisOnStartupEnabled = false;

			string[] cmdLine = Environment.GetCommandLineArgs();
			
			DetectHelpFile();
			
			for( int i = 1; i < cmdLine.Length; i++)
			{
				if ( cmdLine[i] == "/media" && i+1 < cmdLine.Length)
				{
					i++;
					mediaPath = cmdLine[i];
				}
				else if ( cmdLine[i] == "/analysis" )
				{
					analysisOnStartupEnabled = true;
				}
				else if ( cmdLine[i].Length > 0 && cmdLine[i][0] == '/')
				{
					// unsupported option
					
					i++;
					
					// skip parameter of unsupported option
					for( ; i < cmdLine.Length; i++)
					{
						if ( cmdLine[i].Length > 0 && cmdLine[i][0] == '/')
						{
							i--;
							break;
						}
					}
				}
				else if ( cmdLine[i] != "" && cmdLine[i][0] != '/')
				{
					mediaPath = cmdLine[i];
				}
			}
			
			// Analysis starts only if the media opened without an exception.
			if ( !string.IsNullOrEmpty( mediaPath) )
			{
					
				if ( OpenMedia( mediaPath))
				{
					if (analysisOnStartupEnabled)
					{
						PerformAnalysis();
					}
				}
			}
		}

		/// <summary>
		/// Hands the analysed file to export, switches the workflow to the deshake preview, shows
		/// the X/Y correction chart, then brings the window to the front.
		/// </summary>
		private void OnAnalysisFinished()
		{

			using( new WaitCursorSpan())
			{
				export.SetMedia(workflow.MediaFileName);
				
				workflow.PerformDeshake();
				
				pathologyChartControl.Chart = PathologyChartType.TranslationXYCorrection;
			}

			ActivateMainWindow();
		}

		private void OnAnalyisFailedOnStartup()
		{
			// After either dialog the workflow falls back to the bypass preview. If the user chose
			// the disable-audio option, audio is switched off first, which reopens loaded media.
			CustomDialogResult result = CustomDialogResult.OK;

			// The option to turn audio off is offered only while audio is enabled; otherwise a
			// plain error is shown and result stays OK.
			if ( filterGraph.AudioEnabled)
			{
				result = errorReportComponent.ShowErrorOptionDialog_DisableAudio( analysis.AnalysisFailedOnStartupErrorText );
			}
			else
			{
				errorReportComponent.ShowErrorDialog( analysis.AnalysisFailedOnStartupErrorText);
			}
			
			if (result == CustomDialogResult.OptionA)
			{
				DisableAudio();
			}

			workflow.PerformBypassDeshake();
		}
		
		private void Expired()
		{
			// DateTime.MaxValue means no expiry. Because the check compares against today's date,
			// the expiry day itself already counts as expired.
			if ( ExpireAt != DateTime.MaxValue && DateTime.Today >= ExpireAt )
			{
				errorReportComponent.ShowErrorDialog("---  Expired  ---");
				Application.Exit();
			}
		}
		
		private void CheckInstalledCodecs()
		{
			checkInstalledComponent.CheckAndShowDialog();
			
			// Any result other than OK closes the main window.
			if ( checkInstalledComponent.ResultStatus != ProductionStatus.OK)
			{
				this.Close();
			}
		}

		/// <summary>
		/// The license dialog's message is shown only when it is non-empty, but the exclamation
		/// sound always plays.
		/// </summary>
		private void ShowClickBlockerMessage()
		{
			if( LicenseDialog != null)
			{
				if( !string.IsNullOrEmpty( LicenseDialog.ClickBlockerMessageText))
				{
					toolTip.ShowMessage( LicenseDialog.ClickBlockerMessageText);
				}
			}
			
			SystemSounds.Exclamation.Play();
		}
		
		private void ShowExtraStartupInfoDialog()
		{
			// Licensed builds show the upgrade dialog and unlicensed builds the license dialog,
			// each only if it exists.
			if ( MercalliBaseFilterComponent.Licensed)
			{
				if( UpgradeDialog != null)
				{
					UpgradeDialog.Perform();
				}
			}
			else if( LicenseDialog != null)
			{
				LicenseDialog.Perform();
			}
		}
		
		#region Open Media

		/// <summary>
		/// Returns false after reporting the exception and closing the workflow media. In
		/// single-media observer mode the observer log is cleared first. The enable-audio option is
		/// offered only while audio is off. A successful open always ends in the bypass preview
		/// with the compensation warnings reset.
		/// </summary>
		private bool OpenMedia( string fileName)
		{
			if ( ObserverForOnlyOneMedia )
			{
				Observer.Default.Clear();
			}
			
			formatInfoControl.ShowEnableAudioOption = !filterGraph.AudioEnabled;
			
			try
			{
				using( new WaitCursorSpan())
				{
					ResetCompensationWarning();
					workflow.OpenMedia(fileName);
					workflow.PerformBypassDeshake();
				}
			}
			catch( Exception ex)
			{
				errorReportComponent.HandleException( ex);
				workflow.CloseMedia();
				return false;
			}
			
			return true;
		}

		private void OpenMedia()
		{
			if (openMediaFileDialog.ShowDialog() == DialogResult.OK)
			{
				OpenMedia(openMediaFileDialog.FileName);
			}
		}
		
		/// <summary>
		/// Does nothing if audio is already off. During analysis the graph is closed and the enable
		/// option is shown again. Otherwise a loaded file is reopened so the graph is rebuilt
		/// without audio, which also returns the workflow to bypass.
		/// </summary>
		private void DisableAudio()
		{
			if( filterGraph.AudioEnabled)
			{
				Observer.Default.WriteEvent(ObserverInterest.Behavior, null, "Disable Audio by User");
				
				filterGraph.AudioEnabled = false;
				
				if( workflow.Status == WorkflowStatus.Analysis)
				{
					filterGraph.Close();
					formatInfoControl.ShowEnableAudioOption = true;
				}
				else if( filterGraph.Loaded)
				{
					OpenMedia( filterGraph.SourceFileName);
				}
			}
		}
		
		/// <summary>
		/// Mirror of DisableAudio: a loaded file is reopened so the audio setting takes effect.
		/// </summary>
		private void EnableAudio()
		{
			if( !filterGraph.AudioEnabled)
			{
				Observer.Default.WriteEvent(ObserverInterest.Behavior, null, "Enable Audio by User");
				
				filterGraph.AudioEnabled = true;
				
				if( filterGraph.Loaded )
				{
					OpenMedia( filterGraph.SourceFileName);
				}
			}
		}
		
		#endregion
		
		#region User Interface
		
		/// <summary>
		/// Bypass takes precedence over warnings and leaves the zoom control's warning state as it
		/// is. Warnings are signalled only while at least one is open and quality warnings are
		/// enabled in the settings.
		/// </summary>
		private void UpdateTransformStat()
		{
			if (transform.Bypass)
			{
				deshakePreviewControl.Signal = DeshakePreviewControl.SignalType.Bypass;
			}
			else if (CompensationWarningCount > 0 && appSettings.ShowQualityWarnings)
			{
				deshakePreviewControl.Signal = DeshakePreviewControl.SignalType.Warn;
				suppressZoomControl.Warning = true;
			}
			else 
			{
				deshakePreviewControl.Signal = DeshakePreviewControl.SignalType.Normal;
				suppressZoomControl.Warning = false;
			}
		}
		
		private void UpdateUiExpands()
		{
			deshakePreviewAmatureSplitContainer.Panel2Collapsed = !appSettings.ShowFligthAmatures;
			// The tip group stays expanded only while its button shows the up arrow.
			deshakeTipHeaderGroup.Collapsed = !( mTipExpandButtonSpec.Type == PaletteButtonSpecStyle.ArrowUp);
		}
		
		private void UpdateUiCustomizeStat()
		{
			// Settings events are suspended while the check boxes are loaded from the settings,
			// and resumed afterwards.
			appSettings.RaisEvents = false;
			
			showQualityWarningsRibbonGroupCheckBox.Checked = appSettings.ShowQualityWarnings;
			showFlightAmaturesRibbonGroupCheckBox.Checked = appSettings.ShowFligthAmatures;
			
			appSettings.RaisEvents = true;
		}
		
		/// <summary>
		/// Only the Analysis state maps to the analysis page; Initial, Deshake and every other
		/// state map to the deshake page.
		/// </summary>
		private KryptonPage GetLogicWorkflowMainPage()
		{
			switch( workflow.Status)
			{
				case WorkflowStatus.Analysis:
					return analysisPage;
				case WorkflowStatus.Initial:
				case WorkflowStatus.Deshake:
				default:
					return deshakePage;
			}
		}
		
		private KryptonPage GetLogicWorkflowExportPage()
		{
			switch( workflow.Status)
			{
				case WorkflowStatus.Export:
					break;
				case WorkflowStatus.ExportCancled:
					break;
			}
			return exportPage;
		}
		
		/// <summary>
		/// The export ribbon tab maps to the export page and the start tab to the status-dependent
		/// main page. Any other tab keeps the current page.
		/// </summary>
		private KryptonPage GetLogicWorkflowPage()
		{
			if (kryptonRibbon.SelectedTab == exportRibbonTab)
			{
				return GetLogicWorkflowExportPage();
			}
			else if ( kryptonRibbon.SelectedTab == startRibbonTab )
			{
				return GetLogicWorkflowMainPage();
			}
			return workflowNavigator.SelectedPage;
		}
		
		#endregion
		#endregion

		#region Event handling

		private void MercalliRibbonForm_Load(object sender, EventArgs e)
		{
			// The flag is cleared before the page and tab are selected, so the selection handlers
			// are already active here.
			IsInitializing = false;
			workflowNavigator.NavigatorMode = NavigatorMode.Panel;
			workflowNavigator.SelectedPage = deshakePage;
			kryptonRibbon.SelectedTab = startRibbonTab;
			
			UpdateStatus();
			UpdateUiCustomizeStat();
			UpdateTitle();
			HideProgress();
			UpdateUiExpands();
			UpdateFormatStatusBar();
			UpdatePositionStatusBar();
			UpdateDisplayRateStatusBar();
			UpdateDeshakeBannerVisible();
			
			// The startup chain runs in order. Expired can exit the application and
			// CheckInstalledCodecs can close the form before the startup dialog and command-line
			// opening run.
			if ( !this.DesignMode)
			{
				observerWatchDog.Enabled = true;
				Expired();
				CheckInstalledCodecs();
				ShowExtraStartupInfoDialog();
				OnAppStartup();
				
				this.Activate();
			}
		}
		
		private void MercalliRibbonForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The observer is saved only when the user closes the window and single-media observer
			// mode is off.
			if( e.CloseReason == CloseReason.UserClosing && !ObserverForOnlyOneMedia )
			{
				ObserverWatchDogComponent.SaveObserverAndClear();
			}
		}

		private void kryptonRibbon_SelectedTabChanged(object sender, EventArgs e)
		{
			if ( !this.DesignMode && !IsInitializing)
			{
				Trace.WriteLine("SelectedRibbonTabChanged: " + (kryptonRibbon.SelectedTab == null ? "null" : kryptonRibbon.SelectedTab.Text ));
				
				workflowNavigator.SelectedPage = GetLogicWorkflowPage();
			}
        }
		
		private void RibbonTabWorkaround()
		{
			if( workflowNavigator.SelectedPage != null)
			{
				workflowNavigator.SelectedPage.Focus();
			}
		}
		
		/// <summary>
		/// Only the first dropped file is opened. A drop without a file list shows "Unsupported
		/// File"; an open that fails reports through OpenMedia instead.
		/// </summary>
		private void media_DragDrop(object sender, DragEventArgs e)
		{
			bool success = false;
			
			DataObject data = e.Data as DataObject;
			
			if (data != null && data.ContainsFileDropList())
			{
				StringCollection files = data.GetFileDropList();
				if (files != null && files.Count > 0)
				{
					success = true;
					OpenMedia(files[0]);
				}
			}
			
			if (!success)
			{
				MessageBox.Show("Unsupported File");
			}
		}
		
		private void media_DragEnter(object sender, DragEventArgs e)
		{
			DataObject data = e.Data as DataObject;
			// Only file lists get the Copy effect; other data keeps the default effect, which
			// refuses the drop.
			if (data != null && data.ContainsFileDropList())
			{
				e.Effect = DragDropEffects.Copy;
			}
		}
		
		private void openMedia_EventHandling(object sender, EventArgs e)
		{
			OpenMedia();
		}

		private void cancelRibbonGroupButton_Click(object sender, EventArgs e)
		{
			// The cancel button acts only in the Analysis and Export states; other states ignore
			// it.
			switch( workflow.Status)
			{
				case WorkflowStatus.Analysis:
					PerformCancelAnalysis();
					break;
				case WorkflowStatus.Export:
					PerformCancelExport();
					break;
			}
		}
		
		private void playButton_Click(object sender, EventArgs e)
		{
			deshake.Play();
		}
		
		private void pauseButton_Click(object sender, EventArgs e)
		{
			deshake.Pause();
		}
		
		private void deshakeCompensationGadget_Warning(object sender, CancelEventArgs e)
		{
			// A cancelled warning event closes one warning and any other event opens one, keeping
			// CompensationWarningCount balanced.
			if ( e.Cancel ) 
			{
				CloseCompensationWarning();
			}
			else 
			{
				OpenCompensationWarning();
			}
		}
		
		private void workflow_WaitingChanged(object sender, EventArgs e)
		{
			if ( !IsInitializing && !DesignMode)
			{
				// At most one wait cursor is held at a time: it is created when waiting starts and
				// disposed when waiting ends.
				if(!workflow.Waiting)
				{
					AbortWaiting();
				}
				else if( mWaitCursorSpan == null)
				{
					mWaitCursorSpan = new WaitCursorSpan();
				}
			}
		}
		
		private void workflow_MediaFileNameChanged(object sender, EventArgs e)
		{
			if( !IsInitializing && !DesignMode)
			{
				UpdateTitle();
			}
		}
		
		private void workflowNavigator_SelectedPageChanged(object sender, EventArgs e)
		{
			if ( !IsInitializing && !DesignMode)
			{
				// Entering the export page prepares and starts the export workflow. Returning to
				// the deshake page leaves the Export state for the deshake preview. Other pages
				// trigger no workflow change.
				if( workflowNavigator.SelectedPage == exportPage)
				{
					PrepareForExport();
					workflow.PerformExport();
				}
				else if( workflowNavigator.SelectedPage == deshakePage)
				{
					if( workflow.Status == WorkflowStatus.Export)
					{
						workflow.PerformDeshake();
					}
				}
				

				// Focus is taken back only when the window is not minimized.
				if( this.WindowState != FormWindowState.Minimized)
				{
					this.Focus();
				}
				
				workflowNavigator.PerformLayout();
			}
		}
		#endregion
	}
}
