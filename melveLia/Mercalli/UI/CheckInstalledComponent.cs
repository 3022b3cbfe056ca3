/*
 * Checks a fixed set of media components, each against a configurable weight, and shows a dialog
 * when any of them fails. CheckAndShowDialog runs the steps in order. First CheckRequirements
 * queries every InstallationInfo property and pairs each result with its weight. GetErrorInfos and
 * GetWarnInfos then sort the results into two lists, and ResultStatus is set from those lists.
 * ShowDialog and its helpers read the shared fields ErrorInfos, WaringInfos and
 * DownloadCodecPackUrl, so CheckRequirements must run before ShowDialog. The three dialog text
 * properties fall back to resource strings while no override is stored.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;


namespace melveLia.Mercalli.UI
{
	public class CheckInstalledComponent : Component
	{
		/// <summary>
		/// Components weighted MustInstalledAndAvailable that failed the check. The field is null
		/// until CheckRequirements runs, and ShowDialog and SetDialogBodyText read its Length.
		/// </summary>
		DirectShowLib.Conversion.Diagnostics.InstallationInfo[] ErrorInfos;

		/// <summary>
		/// Components weighted with one of the two Should weights whose check condition was met.
		/// The field is null until CheckRequirements runs.
		/// </summary>
		DirectShowLib.Conversion.Diagnostics.InstallationInfo[] WaringInfos;

		/// <summary>
		/// Holds the enum's default value until CheckRequirements assigns Error, Warning or OK.
		/// </summary>
		DirectShowLib.Conversion.ProductionStatus mResultStatus;

		/// <summary>
		/// The first non-empty UpdateUrl found, with errors searched before warnings. The download
		/// option's click handler reads it after the dialog is open.
		/// </summary>
		string DownloadCodecPackUrl = null;

		/// <summary>
		/// When set, every entry weighted Must or Should is reported as a problem whatever its real
		/// state, but Ignore entries are still skipped.
		/// </summary>
		bool mSimulateError = false;
	
		
		#region Check Defintions
        
		/// <summary>
		/// None of the default weights is MustInstalledAndAvailable. With the defaults, ErrorInfos
		/// stays empty and the status is at most Warning.
		/// </summary>
		CheckInstalledWeight mDirectShowWeight = CheckInstalledWeight.ShouldInstalledAndAvailable;

		CheckInstalledWeight mKLiteWeight = CheckInstalledWeight.ShouldInstalledAndAvailable;

		CheckInstalledWeight mAtiAvivoWeight = CheckInstalledWeight.ShouldAvailableButNotInstalled;

		CheckInstalledWeight mMainConceptWeight = CheckInstalledWeight.ShouldAvailableButNotInstalled;

		/// <summary>
		/// One weight governs two entries, the Ulead MPEG and MPEG-4 encoder infos.
		/// </summary>
		CheckInstalledWeight mUleadWeight = CheckInstalledWeight.Ignore;

		CheckInstalledWeight mNVidiaWeight = CheckInstalledWeight.ShouldAvailableButNotInstalled;

		/// <summary>
		/// One weight governs two entries, the Intel H264 and MPEG-2 encoder infos.
		/// </summary>
		CheckInstalledWeight mIntelMediaSdkWeight = CheckInstalledWeight.ShouldAvailableButNotInstalled;
		#endregion

		#region Localized Texts

		/// <summary>
		/// Null or empty means the getter returns the resource default instead.
		/// </summary>
		string mDownloadCodecPackOptionText = null;
		string mRequiredComponentsNotInstalledText = null;
		string mFixIssuesText = null;
		#endregion



		public CheckInstalledComponent() 
		{
			InitializeComponent();
		}

		public CheckInstalledComponent(IContainer container)
		{			
			// Adding the component to the container ties its disposal to the container's.
			container.Add(this);
			InitializeComponent();
		}


		#region Public Properties

		[Browsable(true)]
		[Category("Extra")]
		[DefaultValue(typeof(bool), "false")]
		public bool SimulateError
		{
			get
			{
				return mSimulateError;
			}
			set
			{
				mSimulateError = value;
			}
		}

		/// <summary>
		/// Only CheckRequirements and ShowWaringDialog change this value.
		/// </summary>
		[Browsable(false)]
		public DirectShowLib.Conversion.ProductionStatus ResultStatus
		{
			get
			{
				return mResultStatus;
			}
			private set
			{
				mResultStatus = value;
			}
		}

		
		#region Check Defintions

		[Category("Check Defintions")]
		[Browsable(true)]
		[DefaultValue(typeof(CheckInstalledWeight), "ShouldInstalledAndAvailable")]
		public CheckInstalledWeight DirectShowWeight
		{	
			get
			{
				return mDirectShowWeight;
			}
			set
			{
				mDirectShowWeight = value;
			}
		}

		[Category("Check Defintions")]
		[Browsable(true)]
		[DefaultValue(typeof(CheckInstalledWeight), "ShouldInstalledAndAvailable")]
		public CheckInstalledWeight KLiteWeight
		{	
			get
			{
				return mKLiteWeight;
			}
			set
			{
				mKLiteWeight = value;
			}
		}

		[Category("Check Defintions")]
		[Browsable(true)]
		[DefaultValue(typeof(CheckInstalledWeight), "ShouldAvailableButNotInstalled")]
		public CheckInstalledWeight AtiAvivoWeight
		{	
			get
			{
				return mAtiAvivoWeight;
			}
			set
			{
				mAtiAvivoWeight = value;
			}
		}

		[Category("Check Defintions")]
		[Browsable(true)]
		[DefaultValue(typeof(CheckInstalledWeight), "ShouldAvailableButNotInstalled")]
		public CheckInstalledWeight MainConceptWeight
		{	
			get
			{
				return mMainConceptWeight;
			}
			set
			{
				mMainConceptWeight = value;
			}
		}

		[Category("Check Defintions")]
		[Browsable(true)]
		[DefaultValue(typeof(CheckInstalledWeight), "Ignore")]
		public CheckInstalledWeight UleadWeight
		{	
			get
			{
				return mUleadWeight;
			}
			set
			{
				mUleadWeight = value;
			}
		}

		[Category("Check Defintions")]
		[Browsable(true)]
		[DefaultValue(typeof(CheckInstalledWeight), "ShouldAvailableButNotInstalled")]
		public CheckInstalledWeight NVidiaWeight
		{	
			get
			{
				return mNVidiaWeight;
			}
			set
			{
				mNVidiaWeight = value;
			}
		}

		[Category("Check Defintions")]
		[Browsable(true)]
		[DefaultValue(typeof(CheckInstalledWeight), "ShouldAvailableButNotInstalled")]
		public CheckInstalledWeight IntelMediaSdkWeight
		{	
			get
			{
				return mIntelMediaSdkWeight;
			}
			set
			{
				mIntelMediaSdkWeight = value;
			}
		}
		#endregion

		#region Installation Infos
		
		[Category("Installation Infos")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DirectShowLib.Conversion.Diagnostics.InstallationInfo DirectShowInfo
		{
			get
			{				
				return DirectShowLib.Conversion.Diagnostics.CheckInstalled.GetDirectShowInfo();
			}					
		}

		[Category("Installation Infos")]			
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public DirectShowLib.Conversion.Diagnostics.InstallationInfo KLiteInfo
		{
			get
			{				
				return DirectShowLib.Conversion.Diagnostics.CheckInstalled.GetKLiteInfo();
			}					
		}

		[Category("Installation Infos")]			
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public DirectShowLib.Conversion.Diagnostics.InstallationInfo AtiAvivoInfo
		{
			get
			{				
				return DirectShowLib.Conversion.Diagnostics.CheckInstalled.GetAtiAvivoInfo();
			}					
		}

		[Category("Installation Infos")]		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public DirectShowLib.Conversion.Diagnostics.InstallationInfo MainConceptInfo
		{
			get
			{				
				return DirectShowLib.Conversion.Diagnostics.CheckInstalled.GetMainConceptEncoderInfo();
			}					
		}

		[Category("Installation Infos")]			
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public DirectShowLib.Conversion.Diagnostics.InstallationInfo UleadMpegInfo
		{
			get
			{				
				return DirectShowLib.Conversion.Diagnostics.CheckInstalled.GetUleadMpegEncoderInfo();
			}					
		}

		[Category("Installation Infos")]			
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public DirectShowLib.Conversion.Diagnostics.InstallationInfo UleadMpeg4Info
		{
			get
			{				
				return DirectShowLib.Conversion.Diagnostics.CheckInstalled.GetUleadMpeg4EncoderInfo();
			}					
		}

		[Category("Installation Infos")]			
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public DirectShowLib.Conversion.Diagnostics.InstallationInfo NVidiaEncoderInfo
		{		   
			get
			{				
				return DirectShowLib.Conversion.Diagnostics.CheckInstalled.GetNVidiaEncoderInfo();
			}					
		}
		
		[Category("Installation Infos")]			
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public DirectShowLib.Conversion.Diagnostics.InstallationInfo IntelMediaSdkH264ACCEncoderInfo
		{
			get
			{				
				return DirectShowLib.Conversion.Diagnostics.CheckInstalled.GetIntelMediaSdkH264ACCEncoderInfo();
			}					
		}
		
		[Category("Installation Infos")]			
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public DirectShowLib.Conversion.Diagnostics.InstallationInfo IntelMediaSdkMpeg2EncoderInfo
		{
			get
			{				
				return DirectShowLib.Conversion.Diagnostics.CheckInstalled.GetIntelMediaSdkMpeg2EncoderInfo();
			}					
		}

		#endregion

		#region Localized Strings

		/// <summary>
		/// Resource strings used whenever no override is stored.
		/// </summary>
		string DefaultDownloadCodecPackOptionText
		{
			get
			{
				return Properties.Resources.DialogButtonDownloadCodecs;
			}
		}

		string DefaultRequiredComponentsNotInstalledText
		{
			get
			{
				return Properties.Resources.MsgRequiredCompNotInstalled;
			}
		}

		string DefaultFixIssuesText
		{
			get
			{
				return Properties.Resources.MsgFixIssues;
			}
		}


		#region DownloadCodecPackOptionText
		[Category("Localized Text")]			
		[AmbientValue(typeof(string), "")]
		public string DownloadCodecPackOptionText
		{
			get
			{
				if(!string.IsNullOrEmpty(mDownloadCodecPackOptionText))
					return mDownloadCodecPackOptionText;
				else
					return DefaultDownloadCodecPackOptionText;				
			}
			set
			{
				if (value == DefaultDownloadCodecPackOptionText)
					value = null;

				mDownloadCodecPackOptionText = value;
			}
		}
		/// <summary>
		/// The designer finds this method and ShouldSerializeDownloadCodecPackOptionText by their
		/// names. They back the property's reset command and decide whether it is persisted.
		/// </summary>
		public void ResetDownloadCodecPackOptionText()
		{
			mDownloadCodecPackOptionText = null;
		}
		bool ShouldSerializeDownloadCodecPackOptionText()
		{
			return !string.IsNullOrEmpty(mDownloadCodecPackOptionText);
		}
		#endregion


		#region RequiredComponentsNotInstalledText
		[Category("Localized Text")]			
		[AmbientValue(typeof(string), "")]
		public string RequiredComponentsNotInstalledText
		{
			get
			{
				if(!string.IsNullOrEmpty(mRequiredComponentsNotInstalledText))
					return mRequiredComponentsNotInstalledText;
				else
					return DefaultRequiredComponentsNotInstalledText;
			}
			set
			{
				if (value == DefaultRequiredComponentsNotInstalledText)
					value = null;

				mRequiredComponentsNotInstalledText = value;
			}
		}
		public void ResetRequiredComponentsNotInstalledText()
		{
			mRequiredComponentsNotInstalledText = null;
		}
		bool ShouldSerializeRequiredComponentsNotInstalledText()
		{
			return !string.IsNullOrEmpty(mRequiredComponentsNotInstalledText);
		}
		#endregion


		#region FixIssuesText
		[Category("Localized Text")]			
		[AmbientValue(typeof(string), "")]
		public string FixIssuesText
		{
			get
			{
				if(!string.IsNullOrEmpty(mFixIssuesText))
					return mFixIssuesText;
				else
					return DefaultFixIssuesText;
			}
			set
			{
				if (value == DefaultFixIssuesText)
					value = null;

				mFixIssuesText = value;
			}
		}
		public void ResetFixIssuesText()
		{
			mFixIssuesText = null;
		}
		bool ShouldSerializeFixIssuesText()
		{
			return !string.IsNullOrEmpty(mFixIssuesText);
		}
        #endregion
        #endregion

        #endregion


        #region Public Methods
		/// <summary>
		/// Runs the check, writes diagnostics to the default Observer whatever the outcome, then
		/// shows a dialog unless the status is OK.
		/// </summary>
		public void CheckAndShowDialog()
		{
			CheckRequirements();
			DirectShowLib.Conversion.Diagnostics.CheckInstalled.WriteDiagnosticsTo(DirectShowLib.Conversion.Observer.Default);
			ShowDialog();
		}
		#endregion

		#region Private Dialog Methods
		void ShowDialog()
		{
            // An OK status needs no dialog. The early return also skips the URL search below.
            if (ResultStatus == DirectShowLib.Conversion.ProductionStatus.OK)
				return;

			// The reset stops a URL left over from an earlier run from surviving when the current
			// lists carry none.
			DownloadCodecPackUrl = null;

			// Each loop stops at the first non-empty UpdateUrl. For example, with errors [A
			// without a URL, B with URL b] and warnings [C with URL c], the result is b, and the
			// warnings loop does not run.
			for (int i = 0; i < ErrorInfos.Length && string.IsNullOrEmpty(DownloadCodecPackUrl); i++)
				DownloadCodecPackUrl = ErrorInfos[i].UpdateUrl;

			for (int i = 0; i < WaringInfos.Length && string.IsNullOrEmpty(DownloadCodecPackUrl); i++)
				DownloadCodecPackUrl = WaringInfos[i].UpdateUrl;
            
            // Warning, and any other status that is not OK, leads to the warning dialog.
            switch (ResultStatus)
            {
                case DirectShowLib.Conversion.ProductionStatus.Error:
                    ShowErrorDialog();
                    break;

                default:
                    ShowWaringDialog();
                    break;
            }
		}

		/// <summary>
		/// The Cancel button is labelled as an ignore action. If the dialog closes with Result
		/// None, the warnings are treated as accepted and ResultStatus becomes OK. Any other result
		/// leaves the status at Warning.
		/// </summary>
		void ShowWaringDialog()
		{
            using (CustomDialogForm d = new CustomDialogForm())
			{
				d.DialogType = CustomDialogType.Information;
				d.StartPosition = FormStartPosition.CenterScreen;
                d.Headline = RequiredComponentsNotInstalledText;
				d.OkButtonVisible = false;
				d.CancelButtonVisible = true;
				d.CancelButtonText = CustomDialogForm.DefaultIgnoreButtonText;

				ConfigDialogDownloadOption(d);
                SetDialogBodyText(d);

				d.ShowDialog();
				if (d.Result == DialogResult.None)
				{
					this.ResultStatus = DirectShowLib.Conversion.ProductionStatus.OK;
				}
			}
		}

        /// <summary>
        /// Unlike the warning dialog, this one never changes ResultStatus, so it stays Error after
        /// the dialog closes.
        /// </summary>
        void ShowErrorDialog()
		{
            using (CustomDialogForm d = new CustomDialogForm())
			{
				d.DialogType = CustomDialogType.Error;
				d.StartPosition = FormStartPosition.CenterScreen;
                d.Headline = RequiredComponentsNotInstalledText;
				d.OkButtonVisible = false;
				d.CancelButtonVisible = true;
				d.CancelButtonText = CustomDialogForm.DefaultExitButtonText;

				ConfigDialogDownloadOption(d);
				SetDialogBodyText(d);

				d.ShowDialog();
			}
		}

		/// <summary>
		/// Builds the body in this order: a banner with FixIssuesText, the error entries, then the
		/// warning entries between divider lines, and finally two resource notes. Both lists must
		/// be non-null here.
		/// </summary>
		void SetDialogBodyText(CustomDialogForm df)
		{
			String nl = "# # # # # # # # # # # # # # # # # # # # # # # # # # # # # # # # # # # # # # # #";
            String line = "- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -";
			StringBuilder body = new StringBuilder();

			// Section headings appear only when both lists have entries. With a single list the
			// entries stand alone without a heading.
			bool withHeaders = (ErrorInfos.Length > 0 && WaringInfos.Length > 0); 

			body.AppendLine(nl);
			body.AppendLine(this.FixIssuesText + ":");
			body.AppendLine(nl);
			body.AppendLine();
            
			body.AppendLine(line);

            if (ErrorInfos.Length > 0)
			{
				if (withHeaders)
					body.AppendLine("----- Errors -----");

				// A blank line follows each entry to separate it from the next.
				for (int i = 0; i < ErrorInfos.Length; i++)
				{
					AppendBodyInfo(body, ErrorInfos[i]);
					body.AppendLine();
				}
			}            

            if (WaringInfos.Length > 0)
			{
				if (withHeaders)
                    body.AppendLine("----- Information -----");

				for (int i = 0; i < WaringInfos.Length; i++)
				{
					AppendBodyInfo(body, WaringInfos[i]);
					body.AppendLine();
				}
			}
			
            body.AppendLine(line);
            // The two closing notes are added whichever lists had entries.
            body.AppendLine(Properties.Resources.MsgNoteRecommendedComponents);   
            body.AppendLine();
			body.AppendLine(nl);
			body.AppendLine(Properties.Resources.MsgIfTheseRecommendationsWillIgnored);
			body.AppendLine(nl);

			df.SetBodyText(body.ToString());
		}

		void AppendBodyInfo(StringBuilder sb, DirectShowLib.Conversion.Diagnostics.InstallationInfo inf)
		{
			// Writes the component name, then the text that Exceptions.GetErrorText gives for its
			// Error value. An Update line follows only when the entry has a URL.
			sb.AppendFormat("{0}:\n{1}\n", inf.Name, DirectShowLib.Conversion.Exceptions.GetErrorText(inf.Error));
			if (!string.IsNullOrEmpty(inf.UpdateUrl))
				sb.AppendFormat("Update: {0}\n", inf.UpdateUrl);
		}

		void ConfigDialogDownloadOption(CustomDialogForm df)
		{
			// The download option appears only when ShowDialog found a URL. The handler is
			// attached to the newly created dialog each time, so it never piles up across dialogs.
			if (!string.IsNullOrEmpty(DownloadCodecPackUrl))
			{
				df.OptionAText = DownloadCodecPackOptionText + "...";
				df.OptionAType = CustomDialogOptionType.Important;
				df.OptionAClicked += DF_OptionDownloadCodecPackClicked;
			}
		}

		void DF_OptionDownloadCodecPackClicked(object sender, CustomDialogForm.DialogEventArgs e)
		{
			// Opens the URL through the dialog, then closes it. The handler reads the field when
			// clicked, so the value set by ShowDialog for this run is used.
			e.Dialog.OpenObject(DownloadCodecPackUrl);
			e.Dialog.Close();
		}
        #endregion

        #region Private Main Methods


        /// <summary>
        /// Pairs weights with infos by index. Count comes from Weights alone, so Infos must have at
        /// least as many entries, in matching order.
        /// </summary>
        class WorkInfo
		{
			public CheckInstalledWeight[] Weights;
			public DirectShowLib.Conversion.Diagnostics.InstallationInfo[] Infos;
			public int Count
			{
				get
				{
					return Weights.Length;
				}
			}
		}

		/// <summary>
		/// Only MustInstalledAndAvailable entries are considered. Such an entry is added when it is
		/// not Faultless or when SimulateError is on.
		/// </summary>
		DirectShowLib.Conversion.Diagnostics.InstallationInfo[] GetErrorInfos(WorkInfo wi)
		{    
            System.Collections.ArrayList a = new System.Collections.ArrayList();           
			
			for (int i = 0; i < wi.Count; i++)
			{
				CheckInstalledWeight w = wi.Weights[i];

				if (w == CheckInstalledWeight.MustInstalledAndAvailable)
				{
					if (SimulateError || !wi.Infos[i].Faultless)
                    {
                        a.Add(wi.Infos[i]);
                    }
				}
			}
			
			return (DirectShowLib.Conversion.Diagnostics.InstallationInfo[])a.ToArray(typeof(DirectShowLib.Conversion.Diagnostics.InstallationInfo));
		}

		/// <summary>
		/// A ShouldInstalledAndAvailable entry is added when it is not Faultless. A
		/// ShouldAvailableButNotInstalled entry is added only when InstalledButNotAvailable is
		/// true, so a component that is simply absent goes unreported. Must and Ignore weights fall
		/// through with no action here.
		/// </summary>
		DirectShowLib.Conversion.Diagnostics.InstallationInfo[] GetWarnInfos(WorkInfo wi)
		{                      
			System.Collections.ArrayList a = new System.Collections.ArrayList();
			
			for (int i = 0; i < wi.Count; i++)
			{
				switch (wi.Weights[i])
				{
					case CheckInstalledWeight.ShouldInstalledAndAvailable:
						if (SimulateError || !wi.Infos[i].Faultless)
							a.Add(wi.Infos[i]);
						break;

					case CheckInstalledWeight.ShouldAvailableButNotInstalled:
						if (SimulateError || wi.Infos[i].InstalledButNotAvailable)
                        {
							a.Add(wi.Infos[i]);                            
                        }
						break;
				}
			}
			
			return (DirectShowLib.Conversion.Diagnostics.InstallationInfo[])a.ToArray(typeof(DirectShowLib.Conversion.Diagnostics.InstallationInfo));
		}

		private void CheckRequirements()
		{
			// The position of each weight must match its info below. Ulead and IntelMediaSdk
			// appear twice because each covers two encoder infos, which gives nine entries in both
			// arrays.
			WorkInfo wi = new WorkInfo()
			{
				Weights = new CheckInstalledWeight[]{
					DirectShowWeight,
					KLiteWeight,
					AtiAvivoWeight,
					MainConceptWeight,
					UleadWeight,
					UleadWeight,
					NVidiaWeight,
					IntelMediaSdkWeight,
					IntelMediaSdkWeight
				},

				Infos = new DirectShowLib.Conversion.Diagnostics.InstallationInfo[]
				{
					this.DirectShowInfo,
					this.KLiteInfo,
					this.AtiAvivoInfo,
					this.MainConceptInfo,
					this.UleadMpegInfo,		
					this.UleadMpeg4Info,
					this.NVidiaEncoderInfo,
					this.IntelMediaSdkH264ACCEncoderInfo,
					this.IntelMediaSdkMpeg2EncoderInfo
					}
				};

			// Both lists are computed before the status is set, and both are kept for the dialog
			// body and the URL search.
			ErrorInfos = GetErrorInfos(wi);
			WaringInfos = GetWarnInfos(wi);

            ResultStatus = default(DirectShowLib.Conversion.ProductionStatus);

			// Errors take precedence over warnings. For example, one error and three warnings give
			// Error, while no errors and one warning give Warning.
			if (ErrorInfos.Length > 0)                          
				ResultStatus = DirectShowLib.Conversion.ProductionStatus.Error;
			else if (WaringInfos.Length > 0)
				ResultStatus = DirectShowLib.Conversion.ProductionStatus.Warning;
			else
				ResultStatus = DirectShowLib.Conversion.ProductionStatus.OK;  
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion 

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes only the designer container created in InitializeComponent, and only on
			// explicit disposal, not during finalization.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	    
	}
}
