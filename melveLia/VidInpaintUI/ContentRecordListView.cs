/*
 * A Windows Forms user control that lists a linked media service's content records in a
 * virtual-mode details ListView. Assigning VidInpaintMediaService subscribes to the service's
 * change events. Those events call UpdateLVItems, which snapshots the records into Records,
 * appends the current selection as a final row and resizes the virtual list. The ListView then
 * pulls each row on demand through listView_RetrieveVirtualItem and MakeLVItem. Column order and
 * widths are read from per-user settings on Load and written back on Leave. Service notifications
 * are ignored between BeginInit and EndInit.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using melveLia;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.VidInpaintServive;


namespace melveLia.VidInpaintUI
{
	using Medulla = melveLia.MedullaClr.Medulla;

	public class ContentRecordListView : UserControl, System.ComponentModel.ISupportInitialize
	{
		/// <summary>
		/// Event id given to the appended current record, so its row shows the "now" text from
		/// EventTextMap instead of a stored event.
		/// </summary>
		private static readonly Guid CurrentItem_EventID = new Guid("{BA8C49EF-44AB-48fd-8FC0-A9136B227057}");
		
		/// <summary>
		/// Service notifications trigger a refresh only while this is zero.
		/// </summary>
		private int       DisableNotifyCount              = 0;
		/// <summary>
		/// Modification counter seen at the last refresh; a non-forced refresh returns early while
		/// the service still reports this value.
		/// </summary>
		private uint      LastContentRecordModifiedCounter= 0;
		
		private Dictionary<Guid, string>  EventTextMap    = null;
		
		private System.ComponentModel.IContainer components = null;
		private ListView      listView;
		private ColumnHeader  columnHeader1;
		private ColumnHeader  columnHeader2;
		private ColumnHeader  columnHeader3;
		private ColumnHeader  columnHeader4;
		private ColumnHeader  columnHeader5;
		private ColumnHeader  columnHeader6;
		
		public ContentRecordListView()
		{
		   InitializeComponent();

		   BuildColumnTextList();
		   
		   EventTextMap = MakeEventTextMap();
		}

		private void PrvDispose()
		{
		   VidInpaintMediaService = null;
		}
	
	
		#region ISupportInitialize Members
		
		/// <summary>
		/// Starts true so a control created outside designer initialization reacts to notifications
		/// at once; BeginInit clears it.
		/// </summary>
		bool Initialized = true;
		
		public void BeginInit()
		{
		   Initialized = false;
		}	
		
		public void EndInit()
		{
		   Initialized = true;
		}	
		
		#endregion
		
		#region VidInpaintMediaService
		
		VidInpaintMediaServiceComponent mVidInpaintMediaService = null;
		
		[System.ComponentModel.Category("Linking")]
		public VidInpaintMediaServiceComponent VidInpaintMediaService 
		{
		  set
		  {
			 // Assigning the same instance does nothing; otherwise the handlers come off the old
			 // service before going onto the new one, so they are never attached twice; assigning
			 // null only detaches.
			 if (mVidInpaintMediaService != value)
			 {
				if (mVidInpaintMediaService != null)
				{
				   mVidInpaintMediaService.ContentRecordModified -= mVidInpaintMediaService_ContentRecordModified;
				   
				   mVidInpaintMediaService.MediaChanged          -= mVidInpaintMediaService_MediaChanged;
				}
					
				mVidInpaintMediaService = value;
				
				if (mVidInpaintMediaService != null)
				{
				   mVidInpaintMediaService.ContentRecordModified += mVidInpaintMediaService_ContentRecordModified;
				   
				   mVidInpaintMediaService.MediaChanged          += mVidInpaintMediaService_MediaChanged;
				}
			 }
		  }
		  [System.Diagnostics.DebuggerStepThrough]
		  get 
		  {
			 return mVidInpaintMediaService;
		  }
		}
		
		/// <summary>
		/// Passes force, so the list is rebuilt even when the modification counter matches the last
		/// one seen.
		/// </summary>
		private void mVidInpaintMediaService_MediaChanged(object sender, EventArgs e)
		{
		   if (Initialized && DisableNotifyCount == 0)
		   {
			  UpdateLVItems(true);
		   }
		}
		
	
		private void mVidInpaintMediaService_ContentRecordModified(object sender, EventArgs e)
		{
		   if (Initialized && DisableNotifyCount == 0)
		   {
			  UpdateLVItems(false);
		   }
		}
				
		#endregion
		
		public ListView ListView { get { return listView; } }
	
		private void WriteSettings()
		{
		   Medulla.PersistentEnvarcSetString(Envarc_Location.User, EnvKey_LVColumns, GetEnvLVColumnsString());
		}
		
		private void ReadSettings()
		{
		   string SettingsString;
		   
		   // A missing setting yields an empty string, which SetEnvLVColumnsString treats as
		   // leaving the designer layout unchanged.
		   Medulla.PersistentEnvarcGetString(Envarc_Location.User, EnvKey_LVColumns, out SettingsString, "");
	
		   SetEnvLVColumnsString(SettingsString);
		}
		
		
		private void UpdateLVItems(bool force)
		{
		   // Reads the linked service without a null check, so every caller needs
		   // VidInpaintMediaService set.
		   var CurrentModifiedCounter = VidInpaintMediaService.ContentRecordModifiedCounter;
		   
		   if (CurrentModifiedCounter == LastContentRecordModifiedCounter && !force)
		   {
			  return;
		   }
	
		   LastContentRecordModifiedCounter = CurrentModifiedCounter;
		   
		   if (VidInpaintMediaService.Loaded)
		   {
			  Records = VidInpaintMediaService.GetContentRecords();
		   }
		   else
		   {
			  // When no media is loaded, Records becomes null and the virtual list size drops to
			  // 0.
			  Records = null;
		   }


		   if (Records != null)
		   {
			  var CurrentRec = VidInpaintMediaService.CurrentSelectedContentRecord();
			  
			  // Builds a new array with the service's records followed by the current record, e.g.
			  // 3 records plus a current one give 4 rows, the current at index 3.
			  var ListOfRecords = new List<ContentRecord>();
			  
			  ListOfRecords.AddRange(Records);
			  
			  if (CurrentRec != null)
			  {
				 // Sets Event on the record object returned by the service, which is how
				 // MakeLVItem labels this row.
				 CurrentRec.Event = CurrentItem_EventID;
				 
				 ListOfRecords.Add(CurrentRec);
			  }
			  
			  Records = ListOfRecords.ToArray();
		   }
		   
		   // The virtual size decides which indexes the ListView requests; Invalidate repaints so
		   // visible rows are fetched again from the new Records.
		   listView.VirtualListSize = (Records == null) ? 0 : Records.Length;
		   listView.Invalidate();
		}

		
		private ContentRecord[] Records = null;
		
	
		/// <summary>
		/// Returns a's share of a + b, or 0 when the sum is below 1, e.g. (30, 90) gives 0.25 but
		/// (0.4, 0.3) gives 0.
		/// </summary>
		private static double RatioOf(double a, double b)
		{
		   var div = a + b;
		   
		   return (div < 1) ? 0 : a / div;
		}

		private ListViewItem MakeLVItem(int idx)
		{
		   ListViewItem rv = new ListViewItem();
		   
		   // An index outside Records still yields an empty item, so the ListView always receives
		   // one.
		   if (Records != null && idx >= 0 && idx < Records.Length)
		   {
			  var rec = Records[idx];
	
			  rv.Text = rec.Time.ToShortDateString() + " " + rec.Time.ToLongTimeString();
			  
			  string eventstring;
			  
			  if (EventTextMap.ContainsKey(rec.Event))
			  {
				 eventstring = EventTextMap[rec.Event];
			  }
			  else
			  {
				 // Event ids with no entry in EventTextMap show as their raw Guid text.
				 eventstring = rec.Event.ToString();
			  }
			  
			  rv.SubItems.Add(eventstring);
	
			  // Argument {1} is printed first, so each pair reads AI / manual, matching the "(AI /
			  // Human)" column suffix; layer counts add mask and exclude layers, e.g. AI 1+1 and
			  // manual 3+2 give "2 / 5".
			  rv.SubItems.Add(string.Format("{1} / {0}", HumanDurationTimeText(rec.Manual.TotalDuration), HumanDurationTimeText(rec.AI.TotalDuration)));
			  
			  rv.SubItems.Add(string.Format("{1} / {0}", rec.Manual.MaskLayerCount + rec.Manual.ExcludeLayerCount, rec.AI.MaskLayerCount + rec.AI.ExcludeLayerCount));
			  rv.SubItems.Add(string.Format("{1} / {0}", rec.Manual.TotalKeyframeCount, rec.AI.TotalKeyframeCount));
			  
			  // AI share of total duration, e.g. AI 30 s and manual 90 s show "25.00%".
			  var ratio = RatioOf(rec.AI.TotalDuration, rec.Manual.TotalDuration);
			  
			  rv.SubItems.Add(string.Format("{0:0.00}%", ratio * 100.0));
		   }
		   
		   return rv;
		}

		private List<string> ColumnText   = new List<string>();
		
		/// <summary>
		/// Entries must follow column order, because UpdateColumnTexts assigns them by column
		/// index; both hold six entries.
		/// </summary>
		private void BuildColumnTextList()
		{
		   string ai_human_suffix = " (" + Localize.Title_AI_Human_72204BC90ED2461293E594BF34117781 + ")";

		   
		   ColumnText.Clear();
		   
		   ColumnText.Add(Localize.Standard_TimeStamp_B466181097E9459DAE70D2CAD6F7F6A1);
		   
		   ColumnText.Add(Localize.Standard_Event_D7B716811C17446682AA97C19AAD3A04);
		   
		   ColumnText.Add(Localize.Standard_Duration_7B3E9B1EF8BE4F6CA095EF92397CD918 + ai_human_suffix);
		   ColumnText.Add(Localize.Standard_Layers_6FC97B4E45074CB5B21CAF9B8DA88C57 + ai_human_suffix);
		   ColumnText.Add(Localize.Standard_Keyframes_AA4CB5212F7843B78471472A44C0A9CB + ai_human_suffix);
		   
		   ColumnText.Add(Localize.Title_AIRatio_C8C191E0EC2C4E38A457EB5EFA1C541F);
		}
		
		private void UpdateColumnTexts()
		{
		   for (int i = 0; i < listView.Columns.Count; i++)
		   {
			  listView.Columns[i].Text = ColumnText[i];
		   }
		}
			  
		
		private string GetEnvLVColumnsString()
		{
		  // Writes "displayIndex,width:" per column, e.g. "0,110:1,140:" for two columns, always
		  // ending with a colon.
		  string	str = "";
		  
		  for(int i = 0; i < listView.Columns.Count; i++)
		  {
			 str += listView.Columns[i].DisplayIndex.ToString() + ",";
			 str += listView.Columns[i].Width.ToString();
			 str += ":";
		  }
		  return str;
		}
		
		private void  SetEnvLVColumnsString(string txt)
		{
		  // Any exception while applying stored values goes to Medulla.DebugException, and columns
		  // already applied keep their new settings.
		  try
		  {
			if (!string.IsNullOrEmpty(txt))
			{
			  string[] widths = txt.Split(':');
			 
			  // Entries beyond the column count are skipped, and the empty piece after the
			  // trailing colon fails to parse; a value that fails to parse leaves that property as
			  // it was.
			  for(int i = 0; i < widths.Length; i++)
			  {
				  if (i < listView.Columns.Count)
				  {
					 var args = widths[i].Split(',');
					 
					 int val;
					 
					 if (args.Length >= 1 && int.TryParse(args[0], out val))
					 {
						listView.Columns[i].DisplayIndex = val;
					 }
					 
					 if (args.Length >= 2 && int.TryParse(args[1], out val))
					 {
						listView.Columns[i].Width        = val;
					 }
					 
				  }
			  }
			}
		  }
		  catch(Exception e)
		  {
			Medulla.DebugException(e);
		  }
		}
		
		/// <summary>
		/// Key under which the column layout string is stored in the user's persistent settings.
		/// </summary>
		static private Guid EnvKey_LVColumns = new Guid("{C69FDE0F-9C1B-44b6-8355-7FEED4B77A20}");

		
		// key event id, value source text
		static private Dictionary<Guid, string> MakeEventTextMap()
		{
		   return new Dictionary<Guid, string>()
		   {
			  {Guid.Empty, "?"},
			  
			  {CurrentItem_EventID, Localize.Standard_Now_C098C9387F7E4B158C785001BD3C7086},
			  {VidInpaintParam.VidInpaintEvt_AI, Localize.Title_LayersAddedByAI_32F4DD6F70AA47E9A43D83C4220B8F79},
			  {VidInpaintParam.VidInpaintEvt_Export, Localize.Standard_MediaExported_1195AFAE6AB248B8B87DF64E88903D61},
			  {VidInpaintParam.VidInpaintEvt_OnlineValidated, Localize.Standard_StatusVerifiedOnline_FFA6CA554616420D841F9EEEAD714936}
		   };
		}
		
		private static string HumanDurationTimeText(double tm)
		{
			// Passes the localized singular and plural unit words for seconds, minutes and hours
			// to the shared formatter.
			return MedullaMedia.HumanDurationTimeText(tm, Localize.Standard_Second_0FD6A1EF14D848938C71667E9B701285, Localize.Standard_Seconds_C718CD2A854F43A689D0C847F44950FF, Localize.Standard_Minute_CA0DD9D14A924840B9B872D500E64A23, Localize.Standard_Minutes_C09C9A72463E4725A42FA55CE5E27C67, Localize.Standard_Hour_171C1EEEFB464B29B1B7E23B2E71FB0B, Localize.Standard_Hours_721F3497ADE44A7AB3523B88CE4054CD);
		}

		private void ContentRecordListView_Load(object sender, EventArgs e)
		{
			if (this.DesignMode)
			{
				return;
			}

			// Restores the saved layout first, then replaces the designer's English header texts
			// with the localized ones.
			ReadSettings();
			
			UpdateColumnTexts();
		}
	
		private void ContentRecordListView_Enter(object sender, EventArgs e)
		{
			if (this.DesignMode)
			{
				return;
			}
			
			// Each time focus enters the control, a forced rebuild runs.
			UpdateLVItems(true);
		}
	
		private void ContentRecordListView_Leave(object sender, EventArgs e)
		{
			if (this.DesignMode)
			{
				return;
			}
			
			// The column layout, including any reordering or resizing by the user, is saved each
			// time focus leaves.
			WriteSettings();
		}
		

		private void listView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
		}
		
		private void listView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
		{
		  e.Item = MakeLVItem(e.ItemIndex);
		}

		private void listView_KeyDown(object sender, KeyEventArgs e)
		{
		   // F5 forces a rebuild regardless of the modification counter.
		   if (e.KeyCode == Keys.F5)
		   {
			  UpdateLVItems(true);
		   }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Clears the service link, which removes this control's handlers from the
				// service's events.
				PrvDispose();
				
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// VirtualMode needs the RetrieveVirtualItem handler wired here; AllowColumnReorder lets
		/// users change DisplayIndex values, which the settings string then preserves.
		/// </summary>
		private void InitializeComponent()
		{
			this.listView = new ListView();
			this.columnHeader1 = new ColumnHeader();
			this.columnHeader2 = new ColumnHeader();
			this.columnHeader3 = new ColumnHeader();
			this.columnHeader4 = new ColumnHeader();
			this.columnHeader5 = new ColumnHeader();
			this.columnHeader6 = new ColumnHeader();
			this.SuspendLayout();
			// 
			// listView
			// 
			this.listView.AutoArrange = false;
			this.listView.BackColor = System.Drawing.Color.DimGray;
			this.listView.Columns.AddRange(new ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3,
				this.columnHeader4,
				this.columnHeader5,
				this.columnHeader6});
			this.listView.Dock = DockStyle.Fill;
			this.listView.ForeColor = System.Drawing.Color.Silver;
			this.listView.FullRowSelect = true;
			this.listView.AllowColumnReorder = true;
			this.listView.Location = new System.Drawing.Point(0, 0);
			this.listView.Name = "listView";
			this.listView.ShowItemToolTips = true;
			this.listView.Size = new System.Drawing.Size(851, 150);
			this.listView.TabIndex = 0;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = View.Details;
			this.listView.VirtualMode = true;
			this.listView.ColumnClick += new ColumnClickEventHandler(this.listView_ColumnClick);
			this.listView.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(this.listView_RetrieveVirtualItem);
			this.listView.KeyDown += new KeyEventHandler(this.listView_KeyDown);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Time";
			this.columnHeader1.Width = 110;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Event";
			this.columnHeader2.Width = 140;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Duration";
			this.columnHeader3.TextAlign = HorizontalAlignment.Center;
			this.columnHeader3.Width = 120;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Layers";
			this.columnHeader4.TextAlign = HorizontalAlignment.Center;
			this.columnHeader4.Width = 120;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Keyframes";
			this.columnHeader5.TextAlign = HorizontalAlignment.Center;
			this.columnHeader5.Width = 120;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "AI Ratio";
			this.columnHeader6.TextAlign = HorizontalAlignment.Right;
			// 
			// ContentRecordListView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.listView);
			this.Name = "ContentRecordListView";
			this.Size = new System.Drawing.Size(851, 150);
			this.Load += new EventHandler(this.ContentRecordListView_Load);
			this.Leave += new EventHandler(this.ContentRecordListView_Leave);
			this.Enter += new EventHandler(this.ContentRecordListView_Enter);
			this.ResumeLayout(false);
		}

	}
}
