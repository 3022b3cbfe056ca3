/*
 * Wires the main form's reactions to events from the workflow, analysis, deshake, transform,
 * export, format, position, settings, observer, click-blocker and hot-key components. Most
 * handlers only refresh status bars, progress or navigator pages, and skip that work while the
 * form is initializing or in the designer. Analysis and export share one progress display: start
 * events show it, progress events update it, and finish or stop events hide it. A completed export
 * disables the ribbon and shows the finished page until the forward click returns to the deshake
 * stage.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using DirectShowLib;
using DirectShowLib.Conversion;

using melveLia.Mercalli.Core;
using melveLia.Mercalli.DShow;
using melveLia.Mercalli.UI;

using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;

namespace MercalliRibbon20SAL
{
	public partial class MercalliRibbonForm : ComponentFactory.Krypton.Toolkit.KryptonForm, IMessageFilter
    {
        #region Event Handler

        #region workflow

        private void workflow_StatusChanged(object sender, EventArgs e)
        {
            if (!this.IsInitializing && !this.DesignMode)
            {
                // Logs the new status, then selects the navigator page for it. It also refreshes
                // the position and display-rate status bars, since both depend on the current
                // stage.
                Trace.WriteLine(String.Format("workflow_StatusChanged: {0}", this.workflow.Status));
                // update flow image
                this.workflowNavigator.SelectedPage = GetLogicWorkflowPage();

                // update position statusbar
                UpdatePositionStatusBar();

                // update playback fps status bar
                UpdateDisplayRateStatusBar();
            }
        }

        private void workflow_AnalysisStatusChanged(object sender, EventArgs e)
        {
            if (!this.IsInitializing && !this.DesignMode)
                UpdateStatus();
        }
        
        private void workflow_WrongFieldOrderDetected(object sender, EventArgs e)
        {
            AnalysedWithWrongFieldOrder();
        }

        #endregion

        #region analysis

        private void startAnalysisRibbonGroupButton_Click(object sender, EventArgs e)
        {
            PerformAnalysis();
        }

        private void analysis_Progress(object sender, EventArgs e)
        {
            if (this.analysis.Graph == null) return;

            // When the current time cannot be read, only the progress factor is shown. Otherwise a
            // suffix with position and duration is added, so CurrentTime 12.34 and DurationTime 60
            // appear as 12.3s and 60.0s between the two resource words.
            if (!this.analysis.IsCurrentTimeReadable)
            {
                SetProgress(this.analysis.ProgressFactor);
            }
            else
            {
                SetProgress(this.analysis.ProgressFactor, string.Format(" ({0} {2:0.0}s {1} {3:0.0}s)", MercalliRibbon20SAL.Properties.Resources.RangePosition, MercalliRibbon20SAL.Properties.Resources.OfRange, this.analysis.CurrentTime, this.analysis.DurationTime));
            }
        }

		private void analysis_AnalysisFailedOnStartup(object sender, CancelEventArgs e)
		{
			// Marks the startup as cancelled, then lets the form react through
			// OnAnalyisFailedOnStartup.
			e.Cancel = true;
			this.OnAnalyisFailedOnStartup();
		}

        private void workflow_Analysing(object sender, EventArgs e)
        {
            ShowProgress();
        }

        private void workflow_Analized(object sender, CancelEventArgs e)
        {
            // Progress is hidden in every case. The finishing step runs only when the analysis was
            // not cancelled.
            HideProgress();

            if (!e.Cancel) this.OnAnalysisFinished();
        }

        #endregion

        #region deshake

        private void deshake_StatusChanged(object sender, EventArgs e)
        {
            if (!this.IsInitializing && !this.DesignMode)
            {
                // update playback fps status bar
                UpdateDisplayRateStatusBar();
            }
        }

        #region Deshake Playback Rate

        private void deshake_CurrentPlaybackFrameRateChanged(object sender, EventArgs e)
        {
            if (!this.IsInitializing && !this.DesignMode)
            {
                // update playback fps status bar
                UpdateDisplayRateStatusBar();
            }
        }

        #endregion

        #region Auto-Play / Auto-Pause

        private void deshake_GraphChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #endregion

        #region transform

        private void bypassButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Bypass is on only while the button is held: mouse down turns it on and mouse up
            // turns it off.
            this.transform.Bypass = true;
        }

        private void bypassButton_MouseUp(object sender, MouseEventArgs e)
        {
            this.transform.Bypass = false;
        }

        private void transform_PropertyChanged(object sender, EventArgs e)
        {
            if (!this.IsInitializing && !this.DesignMode)
            {
                UpdateTransformStat();
            }
        }

        #endregion

        #region export

        // just to be sure split screen is disabled, because it could bring up additional error dialog during export process
        private void PrepareForExport()
        {
            this.transform.Splitscreen = false;
        }

        private void export_Started(object sender, EventArgs e)
        {
            ShowProgress();
        }

        private void export_Stoped(object sender, EventArgs e)
        {
            HideProgress();
        }

        private void export_Completed(object sender, EventArgs e)
        {
            HideProgress();

            // After an export, the finished page is shown and the whole ribbon is disabled. Only
            // the forward click on that page enables the ribbon again.
            this.workflowNavigator.SelectedPage = this.exportFinishedPage;

            this.kryptonRibbon.Enabled = false;
        }

        private void export_Progress(object sender, EventArgs e)
        {
            SetProgress(this.export.ProgressFactor);
        }
        
        private void exportStartRibbonGroupButton_Click(object sender, EventArgs e)
        {
            PerformExport();
        }

        private void workflow_ExportStatusChanged(object sender, EventArgs e)
        {
            UpdateStatus();
        }

        #endregion

        #region export finished page

        private void exportFinishedControl_ForwardClick(object sender, EventArgs e)
        {
            // Re-enables the ribbon that export_Completed disabled, returns to the deshake stage
            // and then activates the main window.
            this.kryptonRibbon.Enabled = true;

            // go back to project workflow
            PerformDeshake();

            // show main window again
            ActivateMainWindow();
        }

        #endregion

        #region Formt Watch

        private void formatComp_Changed(object sender, EventArgs e)
        {
            if (!this.IsInitializing && !this.DesignMode)
            {
                // update format statusbar
                UpdateFormatStatusBar();
            }
        }

        #endregion

        #region Position Watch

        private void position_RangeChanged(object sender, EventArgs e)
        {
            if (!this.IsInitializing && !this.DesignMode)
            {
                // update position statusbar
                UpdatePositionStatusBar();
            }
        }

        #endregion

        #region Quality and Fligth-Amatures

        private void showQualityWarningsRibbonGroupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Each checkbox writes straight to appSettings. The resulting change events are
            // handled by appSettings_ShowQualityWarningsChanged and
            // appSettings_ShowFligthAmaturesChanged below.
            this.appSettings.ShowQualityWarnings = this.showQualityWarningsRibbonGroupCheckBox.Checked;
        }

        private void showFlightAmaturesRibbonGroupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.appSettings.ShowFligthAmatures = this.showFlightAmaturesRibbonGroupCheckBox.Checked;
        }

        #endregion

		#region IMessageFilter interface

		// here are all widnow messages
		public bool PreFilterMessage(ref Message m)
		{
			// Handlers are tried in order, hot keys first. The click blocker sees the message only
			// if no hot key took it. Returning true removes the message from further dispatch, as
			// IMessageFilter defines.
			Boolean handled = false;

			if (!handled)
				handled = this.hotKeys.PerformMessage(ref m);
			

			if (!handled)
				handled = this.clickBlocker.PerformMessage(ref m);

			return handled;
		}

		#endregion

        #region procaps saved settings

        private void appSettings_ShowFligthAmaturesChanged(object sender, EventArgs e)
        {
            if (!this.IsInitializing)
                this.UpdateUiExpands();
        }

        private void appSettings_ShowQualityWarningsChanged(object sender, EventArgs e)
        {
            if (!this.IsInitializing)
            {
                // Turning warnings on also runs the quality warning effect. Turning them off only
                // refreshes the transform statistics.
                if (this.appSettings.ShowQualityWarnings)
                    this.QualityWarningEffect();

                this.UpdateTransformStat();
            }
        }
        #endregion

		#region Help Form

		private void ShowExtraTip(int id)
		{
			// Id 0 opens the help file at its default page. Any other id opens that topic by
			// number, so 42 is passed as the string "42".
			if (id == 0)
				Help.ShowHelp(this, this.helpProvider.HelpNamespace);
			else
				Help.ShowHelp(this, this.helpProvider.HelpNamespace, HelpNavigator.TopicId, id.ToString());
		}

		private void tipLinkLabel_LinkClicked(object sender, System.EventArgs e)
		{
			KryptonLinkLabel label = (KryptonLinkLabel) sender;
			// The Tag must hold a decimal integer string. A link with no Tag does nothing.
			if (label.Tag != null)
				ShowExtraTip( Int32.Parse((string)label.Tag));

		}
		#endregion

		private void deshakePreviewControl_SizeChanged(object sender, EventArgs e)
        {
            if (!this.IsInitializing && !this.DesignMode)
            {
                // update format statusbar
                UpdateFormatStatusBar();
            }
        }

        private void deshakeFormatPanel_SizeChanged(object sender, EventArgs e)
        {
            // Only the banner visibility is recomputed here. The preview control's size change
            // above refreshes the format status bar instead.
            if (!this.IsInitializing)
                this.UpdateDeshakeBannerVisible();
        }

        private void saveObserverRibbonGroupButton_Click(object sender, EventArgs e)
        {
			melveLia.Mercalli.UI.ErrorReportComponent.ShowObserverDialog(this.filterGraph);
        }

        /// <summary>
        /// The info text is "#" followed by the modify count and the sequence count, so ModifyCount
        /// 5 with 3 sequences gives "#5 3". The text is left unchanged while Sequences is null.
        /// </summary>
        private void observerWatch_ObserverChanged(object sender, EventArgs e)
        {
            // update observer info text
            if (Observer.Default.Sequences != null)
                this.observerInfoRibbonGroupTextBox.Text = String.Format( "#{0} {1}", Observer.Default.ModifyCount, Observer.Default.Sequences.Count);
        }

        private void observerClearRibbonGroupButton_Click(object sender, EventArgs e)
        {
            // clear observer
            Observer.Default.Clear();
        }

        #region Overwrite File

        private void export_OverwriteFile(object sender, CancelEventArgs e)
        {
            // Only a Cancel answer from the overwrite dialog sets e.Cancel. Any other answer
            // leaves the flag as it came in.
            if (melveLia.Mercalli.UI.CustomDialogForm.FileOverwrite(export.ExportFileName) == CustomDialogResult.Cancel)
                e.Cancel = true;
        }

        #endregion Overwrite File

        #region Audio Watch

        private void formatInfoControl_AudioDisabled(object sender, EventArgs e)
        {
            // disable audio settings
            this.DisableAudio();
        }

        private void formatInfoControl_AudioEnabled(object sender, EventArgs e)
        {
            // enable audio settings
            this.EnableAudio();
        }

		#endregion

		#region ClickBlocker Event Handling

		/// <summary>
		/// A blocked click shows the click-blocker message, and the cancel handler below closes
		/// that message through the tool tip.
		/// </summary>
		private void clickBlocker_Blocked(object sender, ClickBlockerComponent.BlockerEventArgs e)
		{
			this.ShowClickBlockerMessage();
		}

		private void clickBlocker_Cancled(object sender, System.EventArgs e)
		{
			this.toolTip.CloseMessage();
		}

		#endregion

		#region HotKeys

		/// <summary>
		/// e.Cancel is set only in the branches that act on the key. In the initial stage with no
		/// media loaded, the handler opens media. In the deshake stage it plays or pauses, and play
		/// wins when both are possible. In any other stage or case, the event args are left
		/// unchanged.
		/// </summary>
		private void hotKeys_TogglePlayback(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// media is not already open
			if (workflow.Status == WorkflowStatus.Initial)
			{
				if (!workflow.MediaLoaded)
				{
					e.Cancel = true;
					this.OpenMedia();
				}
			}
			else if (workflow.Status == WorkflowStatus.Deshake)
			{
				// play is possible and no drag modus is not active
				if (deshake.IsPlayPossible)
				{
					e.Cancel = true;
					this.deshake.Play();
				}
				else if (deshake.IsPausePossible)
				{
					e.Cancel = true;
					this.deshake.Pause();
				}
			}
		}

		#endregion
		#endregion

	}
}
