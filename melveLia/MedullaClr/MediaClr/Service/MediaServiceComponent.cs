/*
 * Manages which media item is currently open and reports changes to it through events. A slave
 * instance can be linked to a master through MasterMediaService; it then forwards all media state,
 * opening and closing to that master and re-raises the master's MediaChanged and PropertyTick
 * events. Opening goes from path or clip overloads to OpenFromPath, then CreateMedia, then
 * OpenMedia, and failures are turned into a localized ErrorText. While media is open, a one-second
 * timer only sets a flag, and the PropertyTick event itself is raised from the application's Idle
 * event. Static helpers sort file and folder selections into image and video files and can
 * collapse enough images from one folder into that folder path, for loading as an image sequence.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using melveLia.MedullaClr;
using System.Collections.Generic;

namespace melveLia.MedullaClr.MediaClr.Service
{
	/// <summary>
	/// Summary description for MediaServiceComponent.
	/// </summary>
	[ToolboxItem(true)]
	[Description("SuperMedia öffnen und schließen verwalten")]
	[DefaultEvent("MediaChanged")]
	public class MediaServiceComponent : System.ComponentModel.Component
	{
		/// <summary>
		/// Nesting counter. While it is above zero, Medulla_Idle does not raise PropertyTick, so no
		/// tick fires in the middle of OpenMedia, Close or another tick.
		/// </summary>
		int DisableNotifyCount = 0;
		/// <summary>
		/// Nesting depth of CreateMedia calls. Waiting only changes when this moves between 0 and
		/// 1.
		/// </summary>
		int WaitingCount = 0;
		/// <summary>
		/// Set by the timer and cleared by Medulla_Idle, which raises at most one PropertyTick per
		/// idle pass however many timer ticks came before it.
		/// </summary>
		bool NeedPropertyTick = false;
		System.Windows.Forms.Timer propertyTimer;
		System.ComponentModel.IContainer components;
		ISuperMedia mMedia = null;
		Guid mMediaID = Guid.Empty;
		Guid mCryptType = Guid.Empty;
		string mCryptKey = null;
		MediaServiceComponent mMasterMediaService = null;
		bool mWaiting = false;
		// Workaround/Testinfrastruktur, um den Dateizugriffstest zu deaktivieren
		// (Fehlerdialog bei "nicht aufgelegten" Dateien vermeiden)
		bool mTestConfigIgnoreFileSystem = false;

		public MediaServiceComponent()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Only this constructor subscribes to the Idle event, so an instance made with the
		/// parameterless constructor never raises timer-driven PropertyTick events.
		/// </summary>
		public MediaServiceComponent(System.ComponentModel.IContainer container)
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			container.Add(this);
			InitializeComponent();

			if(!Medulla.IsInDesigner)
			{
				MedullaSingletonComponentClr.Idle += new EventHandler(Medulla_Idle);
			}
		}

		void PrvDispose() 
		{
			// Unregister events
			MedullaSingletonComponentClr.Idle -= new EventHandler(Medulla_Idle);

			// A slave must not close media it only borrows from its master, so only an instance
			// without a master closes its media here.
			if(MasterMediaService == null)
				Close();

			// The master is detached before Media is set to null, so the null goes into this
			// instance's own field and the master's media is left alone.
			MasterMediaService = null;
			Media = null;
			
			MediaChanged = null;
			PropertyTick = null;
			WaitingChanged = null;
		}

		public void ObjectDispose()
		{
			PrvDispose();
		}

		[Description("Property 'Media' modified")]
		public event EventHandler MediaChanged;
		[Description("Wird zyklisch aufgerufen, um Änderungen der Media-Properties zu signalisieren")]
		public event EventHandler PropertyTick;
		[Description("Property 'Waiting' modified")]
		public event EventHandler WaitingChanged;
		[Description("Property 'ErrorText' modified")]
		public event EventHandler ErrorTextChanged;

		public virtual void OnErrorTextChanged(EventArgs e) { if(ErrorTextChanged != null) { ErrorTextChanged(this, e); } }
		public virtual void OnWaitingChanged(EventArgs e) { if(WaitingChanged != null) { WaitingChanged(this, e); } }
		public virtual void OnPropertyTick(EventArgs e) { if(PropertyTick != null) { PropertyTick(this, e); } }
		public virtual void OnMediaChanged(EventArgs e) { if(MediaChanged != null) { MediaChanged(this, e); } }	

		public string Name
		{
			get; set;
		}

		[Category("Media")]
		public ISuperMedia Media
		{
			// Media, MediaID, CryptType and CryptKey all read from and write to the master while
			// one is set, so every linked instance sees the same values.
			get { 
				if(MasterMediaService != null) 
				{
					return MasterMediaService.Media;
				}
				return mMedia; }
			private set {
				if(MasterMediaService == null)
				{
					mMedia = value;
				}
				else
				{
					MasterMediaService.Media = value;
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Guid MediaID
		{
			get { 
				if(MasterMediaService != null) 
				{
					return MasterMediaService.MediaID;
				}
				return mMediaID; }
			private set {
				if(MasterMediaService == null)
				{
					mMediaID = value;
				}
				else
				{
					MasterMediaService.MediaID = value;
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string FileName
		{
			get
			{
				// Goes through Media, so a slave reports the master's path, and a closed service
				// gives an empty string instead of null.
				if(Media == null)
				{
					return "";
				}
				return this.Media.Path;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Guid CryptType
		{
			get 
			{
				if(MasterMediaService != null) 
				{
					return MasterMediaService.CryptType;
				}
				return mCryptType; 
			}
			set 
			{
				if(MasterMediaService == null)
				{
					mCryptType = value;
				}
				else
				{
					MasterMediaService.CryptType = value;
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string CryptKey
		{
			get 
			{
				if(MasterMediaService != null) 
				{
					return MasterMediaService.CryptKey;
				}
				return mCryptKey; 
			}
			set 
			{
				if(MasterMediaService == null)
				{
					mCryptKey = value;
				}
				else
				{
					MasterMediaService.CryptKey = value;
				}
			}
		}

		[Category("Linking")]
		[DefaultValue(typeof(MediaServiceComponent), "null")]
		public MediaServiceComponent MasterMediaService
		{
			get { return mMasterMediaService;}
			set
			{
				// Linking an instance to itself is ignored, and so is setting the master it
				// already has. Handlers are removed from the old master before they are added to
				// the new one, so only the current master's events are forwarded.
				if(value != this && mMasterMediaService != value)
				{
					if(mMasterMediaService != null)
					{
						mMasterMediaService.MediaChanged -= new EventHandler(mMasterMediaService_MediaChanged);
						mMasterMediaService.PropertyTick -= new EventHandler(mMasterMediaService_PropertyTick);
					}
					mMasterMediaService = value;
					if(mMasterMediaService != null)
					{
						mMasterMediaService.MediaChanged += new EventHandler(mMasterMediaService_MediaChanged);
						mMasterMediaService.PropertyTick += new EventHandler(mMasterMediaService_PropertyTick);
					}
				}
			}
		}

		private void mMasterMediaService_PropertyTick(object sender, EventArgs e)
		{
			OnPropertyTick(e);
		}

		private void mMasterMediaService_MediaChanged(object sender, EventArgs e)
		{
			OnMediaChanged(e);
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Waiting { get { return mWaiting; } set
			{
				// WaitingChanged fires only on a real change, so repeated sets to the same value
				// stay silent.
				if(mWaiting != value)
				{
					mWaiting = value;
					OnWaitingChanged(EventArgs.Empty);
				}
			}
		}

		[Browsable(false)]
		public string ErrorText { get; private set; }

		public enum ErrorExtensionType
		{
			None,
			NoCodec
		}

		[Browsable(false)]
		public ErrorExtensionType ErrorExtension { get; private set; }

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool TestConfigIgnoreFileSystem {
			get {
				return mTestConfigIgnoreFileSystem;
			}
			set {
				mTestConfigIgnoreFileSystem = value;
			}
		}
		#region Media manipulation

		void StartWaiting()
		{
			// Counts nested calls. Two overlapping CreateMedia calls give one Waiting=true, and
			// Waiting becomes false only when the second call finishes.
			if(++WaitingCount == 1)
			{
				Waiting = true;
			}
		}

		void StopWaiting()
		{
			if(--WaitingCount == 0)
			{
				Waiting = false;
			}
		}

		void SetError(string text, ErrorExtensionType ext)
		{
			bool changed = false;
			// Change is checked before the assignment, so ErrorTextChanged fires only when the
			// text or the extension actually differs. Passing null text after a success clears an
			// earlier error.
			if(this.ErrorExtension != ext || this.ErrorText != text)
			{
				changed = true;
			}

			this.ErrorExtension = ext;
			this.ErrorText = text;

			if(changed)
			{
				if(!string.IsNullOrEmpty(this.ErrorText) && this.ErrorExtension != ErrorExtensionType.None) {
					Medulla.VerboseEvent("Error: {ErrorExtension} | {ErrorText}");
				}

				OnErrorTextChanged(EventArgs.Empty);
			}
		}

		public virtual ISuperMedia CreateMedia(OpenMediaParam[] par, ValueItem[] props)
		{
			ISuperMedia ret = null;
			// StopWaiting is in a finally block, so Waiting is reset even when SuperMedia.FromPath
			// throws; the exception still reaches the caller.
			StartWaiting();
			try
			{
				ret = SuperMedia.FromPath(par, props, false);
			}
			finally
			{
				StopWaiting();
			}
			return ret;
		}

		public ISuperMedia CreateMedia(OpenMediaParam par)
		{ 
			// The single-parameter overloads wrap their argument into a one-element array and pass
			// that parameter's own Properties as the property set.
			return CreateMedia(new OpenMediaParam[] { par }, par.Properties);
		}
		public ISuperMedia CreateMedia(string path, Guid cryptType, string cryptKey)
		{ 
			return CreateMedia(new OpenMediaParam(path, cryptType, cryptKey));
		}
		public ISuperMedia CreateMedia(string path) 
		{ 
			return CreateMedia(path, Guid.Empty, null);
		}

		public void SetError_MediaOffline(string path)
		{
			string err = Localize.Dialog_FileNotFound_54003310CBF14D0CB0D70064DB1E3FA8;
			err += "\n\n" + path;
			SetError(err, ErrorExtensionType.None);
		}

		public bool IsClipLoaded(MediaClip clip)
		{
			if(Media == null)
				return false;

			// A clip counts as loaded only if the file name, GID, crypt type and crypt key all
			// match what this service (or its master) holds.
			if(FileName != clip.GetFullFileName())
				return false;

			if(MediaID != clip.GID)
				return false;

			if(this.CryptType != clip.CryptType)
				return false;

			if(this.CryptKey != clip.CryptKey)
				return false;
			
			return true;
		}

		public void Close(bool realClose)
		{
			if(MasterMediaService != null)
			{
				MasterMediaService.Close(realClose);
			}
			else
			{
				// The timer is stopped first, so no new tick is flagged for media that is being
				// removed.
				propertyTimer.Stop();

				try
				{
					DisableNotifyCount++;
					// MediaID is cleared even when no media is open, so a closed service never
					// reports a stale ID.
					MediaID = Guid.Empty;
					if(Media != null)
					{
						ISuperMedia oldMedia = Media;
						Media = null;
						MediaID = Guid.Empty;

						OnMediaChanged(EventArgs.Empty);

						// With realClose false, the media is detached and MediaChanged is raised,
						// but the old object is left open for the caller.
						if(realClose)
						{
							oldMedia.Close(); // Dispose, not having changed
						}
					}
				}
				finally
				{
					DisableNotifyCount--;
				}

			}
		}

		public void Close()
		{
			Close(true);
		}

		public bool OpenMedia(ISuperMedia newMedia, Guid mediaID)
		{
			if(MasterMediaService != null)
			{
				MasterMediaService.OpenMedia(newMedia, mediaID);
			}
			else
			{
				// Opening the media that is already current does nothing: no event is raised and
				// the timer is not restarted.
				if(newMedia != Media)
				{
					try
					{
						DisableNotifyCount++;

						// Media wechseln
						ISuperMedia oldMedia = Media;
						Media = newMedia;
						MediaID = mediaID;
					
						// MediaChanged is raised while the old media is still open, and the old
						// media is closed only after that. Handlers therefore see the new Media
						// already in place.
						OnMediaChanged(EventArgs.Empty);

						if(oldMedia != null)
							oldMedia.Close(); // Dispose, not having changed

						if(Media != null)
						{
							// An immediate tick gives listeners the new media's properties at
							// once, before the first one-second timer interval.
							OnPropertyTick(EventArgs.Empty);
							propertyTimer.Start();
						}
					}
					finally
					{
						DisableNotifyCount--;
					}
				}
			}
			// Read through Media, so for a slave this reports whether the master now holds media.
			return Media != null;				
		}

		public bool OpenFromPath(OpenMediaParam[] p, ValueItem[] props)
		{
			ErrorExtensionType ext = ErrorExtensionType.None;
			String error = null;
			bool ret = false;						

			try
			{
				// The ID comes only from the first parameter. The other parameters add files to
				// the same media.
				Guid mediaID = p[0].MediaID;
				ret = OpenMedia(CreateMedia(p, props), mediaID);
				if(!ret)
				{
					// Fehlernachchecks
					if(!MedullaMedia.HasInstalledMediaFileImportService())
					{
						error = Localize.Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC;
						ext = ErrorExtensionType.NoCodec;
					}

					// Fehlermeldungen konkretisieren

					// Datei existiert nicht?
					if(error == null)
					{
						// If several files are missing, the loop keeps going, so the message names
						// the last missing file in the array.
						foreach (OpenMediaParam par in p)
						{
							if(!File.Exists(par.FileName))
							{
								error = Localize.Dialog_FileNotFound_54003310CBF14D0CB0D70064DB1E3FA8;
								error += "\n\n" + par.FileName;
							}
						}
					}

					// Verstehen wir das Format nicht?
					if(error == null)
					{
						// Runs only when every file exists. The open then failed for some other
						// reason, so it is reported as not decodable, naming the last file.
						foreach (OpenMediaParam par in p)
						{
							if(File.Exists(par.FileName))
							{
								error = Localize.Dialog_CouldNotDecodeMedia_123B0C02EB124D489121E83E17B1F9FA;
								error += "\n\n" + par.FileName;
							}
						}
					}
				}
			}
			catch ( Exception exception )
			{
				Medulla.DebugException(exception);
				error = exception.Message;
				// After an exception the service is closed, so it does not keep media that may be
				// left in a partial state.
				Close();
			}

			// Called on every path. A successful open with no error replaces any earlier ErrorText
			// with null.
			SetError(error, ext);

			return ret;
		}

		public bool OpenFromPath(OpenMediaParam p)
		{
			return OpenFromPath(new OpenMediaParam[] { p }, p.Properties);
		}
		public bool OpenFromPath(string path, Guid cryptType, string cryptKey)
		{
			return OpenFromPath(new OpenMediaParam(path, cryptType, cryptKey));
		}
		public bool OpenFromPath(string path)
		{
			return OpenFromPath(path, Guid.Empty, null);
		}
		public MediaClip.StatusType OpenFromFileName(OpenMediaParam[] par, ValueItem[] props)
		{
			MediaClip.StatusType ret = MediaClip.StatusType.Error;
			// Only the first file is checked. Offline means it could not be found, Error means it
			// was found but opening failed, and Ready means it opened.
			if(!CanOpenPathExistsCheck(par[0].FileName))
			{
				ret = MediaClip.StatusType.Offline;
			}
			else
			{
				if(OpenFromPath(par, props))
				{
					ret = MediaClip.StatusType.Ready;
				}
			}

			return ret;
		}
		public MediaClip.StatusType OpenFromFileName(OpenMediaParam par)
		{
			return OpenFromFileName(new OpenMediaParam[] { par }, par.Properties);
		}
		public MediaClip.StatusType OpenFromFileName(string fileName, Guid cryptType, string cryptKey)
		{
			return OpenFromFileName(new OpenMediaParam(fileName, cryptType, cryptKey));
		}
		public MediaClip.StatusType OpenFromFileName(string fileName)
		{
			return OpenFromFileName(fileName, Guid.Empty, null);
		}
		public MediaClip.StatusType OpenFromFileName(MediaClip clip)
		{
			if(clip == null)
				return MediaClip.StatusType.Offline;

			OpenMediaParam[] par = CreateOpenMediaParam(clip);
			MediaClip.StatusType ret = OpenFromFileName(par, clip.PropertiesToArray());
			if(ret == MediaClip.StatusType.Ready)
			{
				// Crypt settings are copied only after a successful open. IsClipLoaded compares
				// them, so they must match the clip that is now open.
				CryptType = clip.CryptType;
				CryptKey = clip.CryptKey;
			}

			return ret;
		}
		#endregion

		#region static utility methods
		
		public bool CanLoadMedia(OpenMediaParam p)
		{
			// Probes by opening and closing a separate media object. The service's own Media is
			// not touched, but Waiting does toggle through CreateMedia.
			ISuperMedia media = CreateMedia(p);
			if(media == null)
				return false;

			media.Close();
			return true;
		}

		public bool CanLoadMedia(string fileName, Guid cryptType, string cryptKey)
		{
			return CanLoadMedia(new OpenMediaParam(fileName, cryptType, cryptKey));
		}
		
		public bool CanLoadMedia(string fileName)
		{
			return CanLoadMedia(fileName, Guid.Empty, null);
		}

		public bool CanOpenPathExistsCheck(string path)
		{
			if(string.IsNullOrEmpty(path))
				return false;

			// Set through TestConfigIgnoreFileSystem. Any non-empty path then passes without
			// touching the file system; an empty path still fails.
			if(this.TestConfigIgnoreFileSystem)
				return true;

			if(File.Exists(path))
				return true;

			if(Directory.Exists(path))
				return true;

			return false;
		}

		public bool CanOpenPathExistsCheck(MediaClip clip)
		{
			if(clip == null)
				return false;

			return CanOpenPathExistsCheck(clip.GetFullFileName());
		}

		public static bool QuickCanLoadCheck(string fileName)
		{
			if(string.IsNullOrEmpty(fileName))
				return false;

			// A directory always passes. A file passes only if its extension, compared without
			// regard to case, matches one of the media suffix patterns.
			if(Directory.Exists(fileName))
				return true;

			string ext = Path.GetExtension(fileName);
			string[] sufs = MedullaMedia.MediaSuffixPattern.Split(new char[] { ';' });
			foreach (string suf in sufs)
			{
				// Drops the first character of each pattern, so an entry such as "*.avi" becomes
				// ".avi" and matches the dot-included form that Path.GetExtension returns.
				if(String.Equals(ext, suf.Substring(1), StringComparison.CurrentCultureIgnoreCase))
				{
					return true;
				}
			}

			return false;
		}

		public static bool IsImageFileName(string fileName)
		{
			string ext = Path.GetExtension(fileName);
			// A name without an extension is never an image. This also avoids comparing an empty
			// extension against the patterns.
			if(string.IsNullOrEmpty(ext))
				return false;
			
			string[] sufs = MedullaMedia.ImageSuffixPattern.Split(new char[] { ';' });
			foreach (string suf in sufs)
			{
				if(String.Equals(ext, suf.Substring(1), StringComparison.CurrentCultureIgnoreCase))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Accepts either a directory or a single file. A null list skips that category, and a path
		/// that is neither a directory nor a file adds nothing.
		/// </summary>
		public static void CollectSubFolderMediaFiles(string dirName, List<string> imageFiles, List<string> videoFiles, bool recursive)
		{
			if(Directory.Exists(dirName))
			{
				// Only files are taken at this level. Subfolders are searched only when recursive
				// is true.
				string[] files = Directory.GetFiles(dirName);
				foreach (string fileName in files)
				{
					if(QuickCanLoadCheck(fileName))
					{
						if(IsImageFileName(fileName))
						{
							if(imageFiles != null)
								imageFiles.Add(fileName);
						}
						else
						{
							if(videoFiles != null)
								videoFiles.Add(fileName);
						}
					}
				}
				if(recursive)
				{
					string[] dirs = Directory.GetDirectories(dirName);
					foreach (string node in dirs)
					{
						CollectSubFolderMediaFiles(node, imageFiles, videoFiles, recursive);
					}
				}
			}
			else if(File.Exists(dirName))
			{
				string fileName = dirName;
				if(QuickCanLoadCheck(fileName))
				{
					if(IsImageFileName(fileName))
					{
						if(imageFiles != null)
							imageFiles.Add(fileName);
					}
					else
					{
						if(videoFiles != null)
							videoFiles.Add(fileName);
					}
				}
			}
		}

		public static string GetImageSequenceFileNamesFrom(string[] fileNames)
		{
			// Returns the folder of the first image name in the list, or "" when there is none.
			if(fileNames.Length < 1)
				return "";

			foreach (string fileName in fileNames)
			{
				if(IsImageFileName(fileName))
					return Path.GetDirectoryName(fileName);
			}

			return "";
		}

		public static bool CanLoadAsImageSquence(string[] fileNames)
		{
			// Needs at least ten names. qc counts the image files that share the first image's
			// folder, comparing folder names without regard to case.
			if(fileNames.Length < 10)
				return false;

			int qc = 0;
			string dirName = "";
			foreach (string fileName in fileNames)
			{
				if(IsImageFileName(fileName))
				{
					string dirNameL = Path.GetDirectoryName(fileName);
					if(qc == 0)
					{
						dirName = dirNameL;
						qc = 1;
					}
					else
					{
						if(String.Equals(dirName, dirNameL, StringComparison.CurrentCultureIgnoreCase))
						{
							qc++;
						}
					}
				}
			}

			// Integer division: with 15 names and 12 same-folder images, 15/12 is 1, so the result
			// is true. With 20 names and 10 images, 20/10 is 2, so it is false. More than half of
			// all names must be such images.
			if(qc >= 10 && (fileNames.Length / qc) < 2)
				return true;

			return false;
		}

		public static string[] ConvertImageSequenceFileNames(string[] fileNames, bool ask)
		{
			List<string> imageFiles = new List<string>();
			List<string> videoFiles = new List<string>();
			foreach (string fileName in fileNames)
			{
				CollectSubFolderMediaFiles(fileName, imageFiles, videoFiles, false);
			}

			// If the flat scan found nothing, the folders are searched again recursively, this
			// time for videos only.
			if(videoFiles.Count == 0 && imageFiles.Count == 0)
			{
				// Wir haben nichts! Also rekursiv neu suchen

				foreach (string fileName in fileNames)
				{
					CollectSubFolderMediaFiles(fileName, null, videoFiles, true);
				}
			}
			// Any video disables sequence handling. The result then lists the videos first and the
			// images after them.
			if(videoFiles.Count > 0)
			{
				// Videos? - äääh?!
				List<string> result = new List<string>();
				result.AddRange(videoFiles);
				result.AddRange(imageFiles);
				return result.ToArray();
			}

			fileNames = imageFiles.ToArray();
			
			if(fileNames.Length <= 1)
				return fileNames;

			if(!CanLoadAsImageSquence(fileNames))
				return fileNames;
			
			string newDir = GetImageSequenceFileNamesFrom(fileNames);
			if(String.IsNullOrEmpty(newDir))
				return fileNames;

			string[] controlFiles = Array.FindAll(Directory.GetFiles(newDir), IsImageFileName);
			// Compares the images in the folder with the images selected. With 100 in the folder
			// and 80 selected, the ratio is 1.25, which is above 1.2, so the files stay separate.
			float relation = (float)controlFiles.Length / (float)fileNames.Length;
			if(relation > 1.2f)
				return fileNames;

			if(ask)
			{
				DialogResult ret = MessageBox.Show(Localize.Dialog_LoadSingleImagesAsSequence_56A126170CA24A809AE02F17EB095263, "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				Medulla.VerboseEvent("Dialog_LoadSingleImagesAsSequence: {Ret}");
				// Cancel gives an empty array, No keeps the separate files, and Yes falls through
				// to return the folder path alone.
				if(ret == DialogResult.Cancel)
					return new string[] { };
				else if(ret == DialogResult.No)
					return fileNames;
			}
			
			return new string[] { newDir };
		}
		
		public static ISuperMedia DirectOpenMedia(MediaClip clip, bool forExporting)
		{
			if(clip == null)
				return null;

			// Bypasses the service state and Waiting handling. The caller owns the returned media.
			return SuperMedia.FromPath(CreateOpenMediaParam(clip), clip.PropertiesToArray(), forExporting);
		}

		public static ComInterface<IMedia> DirectOpenIMedia(MediaClip clip)
		{
			if(clip == null)
				return null;

			OpenMediaParam[] par = CreateOpenMediaParam(clip);
			ComInterface<IMedia> iMed = null;
			// Only the first parameter is used, so the clip's extra parts are not opened here.
			SuperMedia.TryOpenMedia(out iMed, par[0]);
			return iMed;
		}

		#endregion

		#region Helper functions

		static OpenMediaParam[] CreateOpenMediaParam(MediaClip clip)
		{
			if(clip == null)
				return null;

			OpenMediaParam[] par = new OpenMediaParam[clip.Parts.Count];
			// Only the first entry carries the clip's GID, crypt settings and properties. The
			// other parts get just their file name from clip.Parts[i].
			par[0] = new OpenMediaParam(clip.GID, clip.GetFullFileName(), clip.CryptType, clip.CryptKey, clip.PropertiesToArray());
			for(int i = 1; i < par.Length; i++)
			{
				par[i] = new OpenMediaParam(clip.Parts[i].FileName);
			}
			for(int i = 0; i < par.Length; i++)
			{
				ValueItem[] additionalProperties = clip.Parts[i].PropertiesToArray();
				if(additionalProperties.Length == 0)
					continue;

				ValueItem[] properties = par[i].Properties;
				if(properties == null || properties.Length == 0)
				{
					par[i].Properties = additionalProperties;
					continue;
				}
				// Each part's own properties are added after the existing ones. With 2 existing
				// and 3 added, the array grows to 5 and the added ones are copied starting at
				// index 2.
				Array.Resize(ref properties, properties.Length + additionalProperties.Length);
				Array.Copy(additionalProperties, 0, properties, properties.Length - additionalProperties.Length, additionalProperties.Length);
				par[i].Properties = properties;
			}
			return par;
		}

		#endregion

		#region Events
		void Medulla_Idle(object sender, EventArgs e)
		{
			// Skipped while an open, close or earlier tick is running. NeedPropertyTick stays set,
			// so the tick is sent on a later idle pass.
			if(DisableNotifyCount == 0)
			{
				if(NeedPropertyTick)
				{
					// The flag is cleared before raising the event, so a timer tick that arrives
					// during the handlers is kept for the next idle pass.
					NeedPropertyTick = false;
					try
					{
						DisableNotifyCount++;
						OnPropertyTick(EventArgs.Empty);
					}
					finally
					{
						DisableNotifyCount--;
					}
				}
			}
		}

		void propertyTimer_Tick(object sender, EventArgs e)
		{
			NeedPropertyTick = true;
		}
		#endregion

		#region Component Designer generated code
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				// PrvDispose runs before the container is disposed, so media and event handlers
				// are released before the timer they belong with is disposed.
				PrvDispose();
			}
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.propertyTimer = new System.Windows.Forms.Timer(this.components);
			//
			// propertyTimer
			//
			this.propertyTimer.Interval = 1000;
			this.propertyTimer.Tick += new System.EventHandler(this.propertyTimer_Tick);
		}
		#endregion
	}
}
