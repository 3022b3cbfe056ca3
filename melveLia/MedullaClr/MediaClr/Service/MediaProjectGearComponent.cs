/*
 * Links a project manager, a media bin, a media service and a clip-unit manager, and turns the
 * bin's selection into a set of editing clips. When the manager's current project changes, or
 * EndInit runs, that project is copied into Project, which loads the project's clips into the
 * linked bin. Selection and caret changes in the bin set a pending flag and start a Windows Forms
 * timer. Each tick runs Sync, which raises EditingClipsChanged and TargetClipPropertyChanged once.
 * Target clip properties of the editing clips are read and written through the current project's
 * IMediaProjectTargetClipProperties object, and batch writes raise a single notification.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using pProject = melveLia.pProject;

using melveLia;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.MedullaClr.MediaClr.Service
{
	/// <summary>
	/// Implements ISupportInitialize so a designer can set every link between BeginInit and
	/// EndInit, and the project lookup then runs once at EndInit.
	/// </summary>
	public class MediaProjectGearComponent : Component, ISupportInitialize
	{
		#region Property section

		/// <summary>
		/// IProject did change.
		/// </summary>
		[Description("Property 'Project' was exchanged")]
		public event EventHandler ProjectChanged;
	
		/// <summary>
		/// MediaService did change.
		/// </summary>
		[Description("Property 'MediaService' was exchanged")]
		public event EventHandler MediaServiceChanged;

		[Description("Property 'MediaProperty' was exchanged")]
		public event EventHandler MediaPropertyChanged;

		[Description("Property 'SourceMediaBin' was exchanged")]
		public event EventHandler SourceMediaBinChanged;

		[Description("Property 'MediaPlayback' was exchanged")]
		public event EventHandler MediaPlaybackChanged;

		[Description("Property 'MediaExportBinService' was exchanged")]
		public event EventHandler MediaExportBinServiceChanged;

		/// <summary>
		/// The EditingClips were changed.
		/// </summary>
		[Description("Items of 'EditingClips' changed")]
		public event EventHandler EditingClipsChanged;

		/// <summary>
		/// The target clip properties of one or more of editing clips were changed.
		/// </summary>
		[Description("Value of 'TargetClipProperties' changed")]
		public event EventHandler TargetClipPropertyChanged;

		/// <summary>
		/// Each On... method raises its event with this component as sender and does nothing when
		/// no handler is attached; they are public, so code outside the class can raise them too.
		/// </summary>
		public void OnMediaExportBinServiceChanged(EventArgs e)
		{
			if (MediaExportBinServiceChanged != null)
				MediaExportBinServiceChanged(this, e);
		}

		public void OnMediaPlaybackChanged(EventArgs e)
		{
			if (MediaPlaybackChanged != null)
				MediaPlaybackChanged(this, e);
		}

		public void OnSourceMediaBinChanged(EventArgs e)
		{
			if (SourceMediaBinChanged != null)
				SourceMediaBinChanged(this, e);
		}

		public void OnMediaPropertyChanged(EventArgs e)
		{
			if (MediaPropertyChanged != null)
				MediaPropertyChanged(this, e);
		}

		public void OnMediaServiceChanged(EventArgs e)
		{
			if (MediaServiceChanged != null)
				MediaServiceChanged(this, e);
		}

		public void OnProjectChanged(EventArgs e)
		{
			if (ProjectChanged != null)
				ProjectChanged(this, e);
		}

		public void OnEditingClipsChanged(EventArgs e)
		{
			if (EditingClipsChanged != null)
				EditingClipsChanged(this, e);
		}

		public void OnTargetClipPropertyChanged(EventArgs e)
		{
			if (TargetClipPropertyChanged != null)
				TargetClipPropertyChanged(this, e);
		}

		[Category("Linking")]
		public pProject.IProjectManager ProjectManager
		{
			get
			{
				return mProjectManager;
			}
			// Moves the CurrentProjectChanged subscription from the old manager to the new one; it
			// raises no event and does not reload Project, so the new manager's current project is
			// picked up only on its next change or at EndInit.
			set
			{
				if (mProjectManager != value)
				{
					if (mProjectManager != null)
						mProjectManager.CurrentProjectChanged -= new EventHandler(ProjectManager_CurrentProjectChanged);
					mProjectManager = value;
					if (mProjectManager != null)
						mProjectManager.CurrentProjectChanged += new EventHandler(ProjectManager_CurrentProjectChanged);
				}
			}
		}
		/// <summary>
		/// Ignored between BeginInit and EndInit and at design time; otherwise Project is
		/// refreshed, which reloads the bin and queues the editing clip events.
		/// </summary>
		private void ProjectManager_CurrentProjectChanged(object sender, EventArgs e)
		{
			if (Initialized == false)
				return;
			if (DesignMode)
				return;
			UpdateProject();
		}

		[Category("Linking")]
		public MediaServiceComponent SourceMediaService
		{
			get
			{
				return mSourceMediaService;
			}
			set
			{
				if (mSourceMediaService != value)
				{
					if (mSourceMediaService != null)
						mSourceMediaService.PropertyTick -= new EventHandler(SourceMediaService_PropertyTick);
					mSourceMediaService = value;
					if (mSourceMediaService != null)
						mSourceMediaService.PropertyTick += new EventHandler(SourceMediaService_PropertyTick);
					// Suppressed during initialization and while PrvDispose clears the links, so
					// listeners see no change events for the teardown.
					if (Initialized && !Disposing)
						OnMediaServiceChanged(EventArgs.Empty);
				}
			}
		}
		private void SourceMediaService_PropertyTick(object sender, EventArgs e)
		{
		}

		[Category("Linking")]
		public MediaPropertyComponent SourceMediaProperty
		{
			get
			{
				return mSourceMediaProperty;
			}
			set
			{
				if (mSourceMediaProperty != value)
				{
					mSourceMediaProperty = value;
					if (Initialized && !Disposing)
						OnMediaPropertyChanged(EventArgs.Empty);
				}
			}
		}

		[Category("Linking")]
		public MediaBinComponent SourceMediaBin
		{
			get
			{
				return mSourceMediaBin;
			}
			// Only rewires the bin's selection and caret events; the current project's clips reach
			// the bin only through the Project setter.
			set
			{
				if (mSourceMediaBin != value)
				{
					if (mSourceMediaBin != null)
					{
						mSourceMediaBin.SelectedClipsChanged -= new EventHandler(SourceMediaBin_SelectedClipsChanged);
						mSourceMediaBin.CaretClipChanged -= new EventHandler(SourceMediaBin_CaretClipChanged);
					}
					mSourceMediaBin = value;
					if (mSourceMediaBin != null)
					{
						mSourceMediaBin.SelectedClipsChanged += new EventHandler(SourceMediaBin_SelectedClipsChanged);
						mSourceMediaBin.CaretClipChanged += new EventHandler(SourceMediaBin_CaretClipChanged);
					}
					if (Initialized && !Disposing)
						OnSourceMediaBinChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Caret and selection changes only mark the editing clips dirty and start the timer, so a
		/// burst of changes yields one notification on the next tick.
		/// </summary>
		private void SourceMediaBin_CaretClipChanged(object sender, EventArgs e)
		{
			if (Initialized && !Disposing)
				TouchEditingClipsEvent();
		}

		private void SourceMediaBin_SelectedClipsChanged(object sender, EventArgs e)
		{
			if (Initialized && !Disposing)
				TouchEditingClipsEvent();
		}

		[Category("Linking")]
		public MediaPlaybackComponent MediaPlayback
		{
			get
			{
				return mMediaPlayback;
			}
			set
			{
				if (mMediaPlayback != value)
				{
					mMediaPlayback = value;
					if (Initialized && !Disposing)
						OnMediaPlaybackChanged(EventArgs.Empty);
				}
			}
		}

		[Category("Linking")]
		public MediaExportBinServiceComponent MediaExportBinService
		{
			get
			{
				return mMediaExportBinService;
			}
			set
			{
				if (mMediaExportBinService != value)
				{
					mMediaExportBinService = value;
					if (Initialized && !Disposing)
						OnMediaExportBinServiceChanged(EventArgs.Empty);
				}
			}
		}

		[Category("Linking")]
		public MediaClipUnitManagerComponent MediaClipUnitManager
		{
			get
			{
				return mMediaClipUnitManager;
			}
			// Raises no change event; ObtainProjectClipObject reads the manager at call time.
			set
			{
				if (mMediaClipUnitManager != value)
				{
					mMediaClipUnitManager = value;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public pProject.IProject Project
		{
			get
			{
				return mProject;
			}
			set
			{
				if (mProject != value)
				{
					mProject = value;
					// ProjectChanged is raised before the bin is reloaded, so handlers still see
					// the old bin contents.
					if (Initialized && !Disposing)
						OnProjectChanged(EventArgs.Empty);

					if (mProject == null)
					{
						// note: not designer auto unserialize workaround
						if (SourceMediaBin != null)
							SourceMediaBin.Defaults();
					}
					else
					{
						// The bin is given the clip collection from the project's IMediaProjectExt
						// extension object.
						IMediaProjectExt mp = (IMediaProjectExt)mProject.GetObject(typeof(IMediaProjectExt));
						if (SourceMediaBin != null)
							SourceMediaBin.BinClips = mp.Clips;
					}
					// Runs even during initialization or disposal, so the timer starts here in
					// every case.
					TouchEditingClipsEvent();
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IMediaClipCollection EditingClips
		{
			// A new collection is built on each read. Example: with multi-select on, selected A
			// and B, and caret C, the result is A, B, C; if the caret is B it is only A, B. With
			// multi-select off, only the caret clip, or nothing, is returned.
			get
			{
				MediaClipCollection mcc = new MediaClipCollection();
				if (SourceMediaBin == null)
					return mcc;
				else
				{
					if (SourceMediaBin.MultiSelectEnabled)
					{
						if (SourceMediaBin.SelectedClips != null)
							mcc.AddRange(SourceMediaBin.SelectedClips);
					}
					MediaClip mediaClip = SourceMediaBin.CaretClip;
					if (mediaClip != null && !mcc.Contains(mediaClip))
						mcc.Add(mediaClip);
				}
				return mcc;
			}
		}
		#endregion

		#region Public methodes section
		/// <summary>
		/// With no manager linked, Project keeps its current value.
		/// </summary>
		private void UpdateProject()
		{
			if(ProjectManager != null)
				Project = ProjectManager.CurrentProject;
		}

		/// <summary>
		/// The clip's file is opened through the media service only to copy its media infos, and it
		/// is closed in finally even when that fails. Exceptions are logged and swallowed, so the
		/// clip stays unfilled. Without a media service nothing happens.
		/// </summary>
		private void ValidateClipProperties(MediaClip clip)
		{
			if (clip.VideoStreamInf == null)
			{
				// deserialized clips
				// must realize media infos
				if (SourceMediaService != null)
				{
					ISuperMedia sm = null;
					try
					{
						sm = SourceMediaService.CreateMedia(clip.FileName);
						if (sm != null)
							clip.SetMediaInfos(sm.MediaFileInf, sm.VideoStreamInf, sm.AudioStreamInf);
					}
					catch (Exception ex)
					{
						Medulla.VerboseException(ex);
					}
					finally
					{
						if (sm != null)
							sm.Close();
					}
				}
			}
		}

		/// <summary>
		/// Never returns null: a project without the extension object raises NotSupportedException.
		/// </summary>
		private IMediaProjectTargetClipProperties ProjectTargetClipProperties(pProject.IProject project)
		{
			IMediaProjectTargetClipProperties mpt = (IMediaProjectTargetClipProperties)project.GetObject(typeof(IMediaProjectTargetClipProperties));
			if (mpt != null)
				return mpt;

			throw new NotSupportedException("Project must provide IMediaProjectTargetClipProperties");
		}

		/// <summary>
		/// Returns null when no clip-unit manager is linked or it has no requirement for
		/// objectType. Media infos are filled in first only when that requirement asks for the clip
		/// duration.
		/// </summary>
		public object ObtainProjectClipObject(MediaClip clip, Type objectType)
		{
			object result = null;

			if (clip == null)
				throw new ArgumentNullException("clip");

			if (result == null && this.MediaClipUnitManager != null)
			{
				MediaClipUnitRequirement mcur = this.MediaClipUnitManager.ClipUnitObjectRequirement(objectType);
				if (mcur != null)
				{
					if (mcur.ClipDurationRequired)
						ValidateClipProperties(clip);

					result = this.MediaClipUnitManager.ObtainClipUnitObject(clip, objectType);
				}
			}

			
			return result;
		}

		/// <summary>
		/// One entry per editing clip, in EditingClips order, with null where no object was
		/// obtained. ToArray builds an array typed as objectType, so every obtained object must be
		/// assignable to it or an InvalidCastException is thrown.
		/// </summary>
		public Array GetProjectEditingClipObjects(Type objectType)
		{
			IMediaClipCollection clips = EditingClips;
			ArrayList objs = new ArrayList(clips.Count);
			for (int no = 0; no < clips.Count; no++)
			{
				objs.Add(ObtainProjectClipObject(clips[no], objectType));
			}
			return objs.ToArray(objectType);
		}
		#endregion

		#region Target clip property methodes
		/// <summary>
		/// These accessors go to ProjectManager.CurrentProject rather than Project, so they follow
		/// the manager even before Project is refreshed. A missing clip, manager or current project
		/// raises ArgumentNullException naming it.
		/// </summary>
		public TargetClipProperties GetTargetClipProperties(MediaClip clip)
		{
			if (clip == null)
				throw new ArgumentNullException("clip");
			if (ProjectManager == null)
				throw new ArgumentNullException("ProjectManager");
			if (ProjectManager.CurrentProject == null)
				throw new ArgumentNullException("ProjectManager.CurrentProject");
			return ProjectTargetClipProperties(ProjectManager.CurrentProject).GetTargetClipProperties(clip.GID);
		}

		public TargetClipProperties GetTargetClipProperties(Guid clipID)
		{
			if (ProjectManager == null)
				throw new ArgumentNullException("ProjectManager");
			if (ProjectManager.CurrentProject == null)
				throw new ArgumentNullException("ProjectManager.CurrentProject");
			return ProjectTargetClipProperties(ProjectManager.CurrentProject).GetTargetClipProperties(clipID);
		}

		public bool TryGetTargetClipProperties(Guid clipID, out TargetClipProperties p)
		{
			if (ProjectManager == null)
				throw new ArgumentNullException("ProjectManager");
			if (ProjectManager.CurrentProject == null)
				throw new ArgumentNullException("ProjectManager.CurrentProject");
			return ProjectTargetClipProperties(ProjectManager.CurrentProject).TryGetTargetClipProperties(clipID, out p);
		}

		public bool TryGetTargetClipProperties(MediaClip clip, out TargetClipProperties p)
		{
			if (clip == null)
				throw new ArgumentNullException("clip");
			if (ProjectManager == null)
				throw new ArgumentNullException("ProjectManager");
			if (ProjectManager.CurrentProject == null)
				throw new ArgumentNullException("ProjectManager.CurrentProject");
			return ProjectTargetClipProperties(ProjectManager.CurrentProject).TryGetTargetClipProperties(clip.GID, out p);
		}
		public void SetTargetClipProperties(MediaClip clip, TargetClipProperties pValue)
		{
			if (clip == null)
				throw new ArgumentNullException("clip");
			if (ProjectManager == null)
				throw new ArgumentNullException("ProjectManager");
			if (ProjectManager.CurrentProject == null)
				throw new ArgumentNullException("ProjectManager.CurrentProject");
			ProjectTargetClipProperties(ProjectManager.CurrentProject).SetTargetClipProperties(clip.GID, pValue);
			// Notifies at once unless a batch is running (DisableNotifyCount above zero) or
			// initialization is in progress.
			if(Initialized == true && DisableNotifyCount == 0)
				OnTargetClipPropertyChanged(EventArgs.Empty);
		}
		#endregion

		#region Editing clip target clip property methodes 
		/// <summary>
		/// Each editing clip's properties are passed to TargetClipProperties.AddValueCollection for
		/// the one requested name. If nothing ends up stored under that name, for example when
		/// there are no editing clips, an empty array is returned.
		/// </summary>
		public object[] GetEditingTargetClipPropertyValue(string targetClipPropertyName)
		{
			Dictionary<string, object[]> dValue = new Dictionary<string, object[]>();
			string[] ps = new string[] { targetClipPropertyName };
			foreach (MediaClip clip in EditingClips)
			{
				TargetClipProperties tcp = GetTargetClipProperties(clip);
				TargetClipProperties.AddValueCollection(dValue, ps, tcp);
			}

			if (!dValue.ContainsKey(targetClipPropertyName))
				return new object[0];
			return dValue[targetClipPropertyName];
		}

		public void SetEditingTargetClipPropertyValue(string targetClipPropertyName, object valueObject)
		{
			// The counter silences the per-clip notification in SetTargetClipProperties. Example:
			// three editing clips give three writes and one event. The finally restores the count
			// even on an exception, and a thrown exception skips the final event.
			DisableNotifyCount++;
			try
			{
				foreach (MediaClip clip in EditingClips)
				{
					TargetClipProperties tcp = GetTargetClipProperties(clip);
					tcp.SetValue(targetClipPropertyName, valueObject);
					SetTargetClipProperties(clip, tcp);
				}
			}
			finally
			{
				DisableNotifyCount--;
			}
			if (Initialized == true && DisableNotifyCount == 0)
				OnTargetClipPropertyChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Pairs are applied in order, so a later pair with the same key wins. valuePairs is
		/// enumerated once per editing clip, so it must be enumerable more than once.
		/// </summary>
		public void SetEditingTargetClipPropertyValues(IEnumerable<KeyValuePair<string,object>> valuePairs)
		{
			DisableNotifyCount++;
			try
			{
				foreach (MediaClip clip in EditingClips)
				{
					TargetClipProperties tcp = GetTargetClipProperties(clip);
					foreach (KeyValuePair<string, object> pair in valuePairs)
					{
						tcp.SetValue(pair.Key, pair.Value);
					}
					SetTargetClipProperties(clip, tcp);
				}
			}
			finally
			{
				DisableNotifyCount--;
			}
			if (Initialized == true && DisableNotifyCount == 0)
				OnTargetClipPropertyChanged(EventArgs.Empty);
		}
		#endregion

		#region Public control methodes 
		public void TouchProject()
		{
			if(Project != null)
				Project.Touch();
		}
		#endregion

		#region Event update section
		private void TouchEditingClipsEvent()
		{
			TouchEvent_EditingClips = true;
			StartUpdateTimer();
		}
		public void Sync()
		{
			// UpdateTimerNestedCount blocks re-entry when an event handler calls Sync.
			if (Initialized == false || Disposing == true || UpdateTimerNestedCount > 0)
				return;

			bool stop = false;
			try
			{
				UpdateTimerNestedCount++;

				if (TouchEvent_EditingClips == true)
				{
					// The flag is cleared before raising, so changes made by handlers set it again
					// and are reported on a later tick.
					TouchEvent_EditingClips = false;
					stop = true;
					OnEditingClipsChanged(EventArgs.Empty);
					OnTargetClipPropertyChanged(EventArgs.Empty);
				}
			}
			finally
			{
				UpdateTimerNestedCount--;
			}

			// After events fire, the timer keeps running, and the next tick that finds nothing
			// pending stops it.
			if (stop == false)
				StopUpdateTimer();
		}
		private void StartUpdateTimer()
		{
			updateTimer.Start();
		}
		private void StopUpdateTimer()
		{
			updateTimer.Stop();
		}
		/// <summary>
		/// Handler exceptions are logged and swallowed so the timer keeps ticking. With SyncEnabled
		/// false, the pending flag and the running timer both remain.
		/// </summary>
		private void UpdateTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				if(SyncEnabled)
					Sync();
			}
			catch (Exception ex)
			{
				Medulla.VerboseException(ex);
			}
		}
		#endregion

		#region Member variables section
        /// <summary>
        /// Set once by PrvDispose and never cleared.
        /// </summary>
        private bool Disposing = false;
		private int UpdateTimerNestedCount = 0;
		/// <summary>
		/// Nesting depth of batch writes; TargetClipPropertyChanged is raised only when it is back
		/// to zero.
		/// </summary>
		private int DisableNotifyCount = 0;
		private bool TouchEvent_EditingClips = false;
		public bool SyncEnabled { get; set; } = true;
		private pProject.IProjectManager mProjectManager = null;
		private MediaServiceComponent mSourceMediaService = null;
		private MediaPropertyComponent mSourceMediaProperty = null;
		private MediaBinComponent mSourceMediaBin = null;
		private MediaPlaybackComponent mMediaPlayback = null;
		private MediaExportBinServiceComponent mMediaExportBinService = null;
		private MediaClipUnitManagerComponent mMediaClipUnitManager = null;
		private pProject.IProject mProject = null;

		#endregion

		#region Init / Dispose section
		/// <summary>
		/// Starts true, so a component built in code reacts at once; only a BeginInit/EndInit pair
		/// holds back reactions.
		/// </summary>
		private bool Initialized = true;
		public MediaProjectGearComponent()
		{
			InitializeComponent();

			PrvInit();
		}
		public MediaProjectGearComponent(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();

			PrvInit();
		}
		/// <summary>
		/// Runs the teardown without disposing the component; a later Dispose runs PrvDispose
		/// again.
		/// </summary>
		public void DisposeObject()
		{
			PrvDispose();
		}
		private void PrvInit()
		{

		}
		protected virtual void PrvDispose()
		{
            // Set first so the link setters below skip their change events.
            Disposing = true;
            StopUpdateTimer();
			ProjectManager = null;
			// Cleared before the bin is unlinked, so the bin is reset to its defaults.
			Project = null;
			// Stopped again because clearing Project restarts the timer through
			// TouchEditingClipsEvent.
			StopUpdateTimer();
			SourceMediaService = null;
			SourceMediaProperty = null;
			SourceMediaBin = null;
			MediaPlayback = null;
			MediaExportBinService = null;
			MediaClipUnitManager = null;
			// Event fields are cleared last, so no subscriber stays referenced.
			ProjectChanged = null;
			MediaServiceChanged = null;
			MediaPropertyChanged = null;
			SourceMediaBinChanged = null;
			MediaPlaybackChanged = null;
			MediaExportBinServiceChanged = null;
			EditingClipsChanged = null;
			TargetClipPropertyChanged = null;
		}
        public virtual void BeginInit()
		{
			Initialized = false;
		}
		public virtual void EndInit()
		{
			Initialized = true;
			// Manager changes during initialization were ignored, so the current project is
			// fetched here.
			UpdateProject();
        }
		#endregion

		#region Component Member
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Created in InitializeComponent with no interval set, so the Windows Forms default
		/// applies. It runs only while editing clip changes are pending.
		/// </summary>
		private System.Windows.Forms.Timer updateTimer;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// PrvDispose runs before the components container is disposed, so the timer is stopped
			// while it still exists.
			if( disposing )
			{
				PrvDispose();
			}
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            this.updateTimer = new Timer(this.components);
            updateTimer.Tick += new EventHandler(UpdateTimer_Tick);
        }
		#endregion
		#endregion
	}
}
