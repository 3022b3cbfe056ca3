using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using melveLiaIntuiUiV1;
using melveLia.UI.Video;

namespace melveLia.Heroglyph.UI
{
	/// <summary>
	/// The values the engine keeps by key. A value read is cached until it is flushed; the cache
	/// and the engine's store hold the same objects here.
	/// </summary>
	public class WindowManagerValues
	{
		private readonly Dictionary<EnumValues, IGenomeValue> mStore = new Dictionary<EnumValues, IGenomeValue>();
		private readonly IGenomeBase mBase;
		private readonly EngineApplication mEngine;

		public WindowManagerValues(IGenomeBase genomeBase)
		{
			mBase = genomeBase;
		}

		/// <summary>The values of the engine's settings tree, by the key's name.</summary>
		public WindowManagerValues(EngineApplication engine)
		{
			mEngine = engine;
		}

		public IGenomeValue this[EnumValues key]
		{
			get
			{
				if (mEngine != null)
					return mEngine.Value(key.ToString());
				IGenomeValue value;
				if (!mStore.TryGetValue(key, out value)) {
					value = mBase.MakeValue();
					mStore[key] = value;
				}
				return value;
			}
		}

		internal void Store(EnumValues key, IGenomeValue value)
		{
			if (mEngine != null)
				mEngine.Keep(key.ToString(), value);
			else
				mStore[key] = value;
		}

		public void Flush(EnumValues key)
		{
		}

		public void FlushValueCache()
		{
		}
	}

	/// <summary>
	/// Links the titling program's windows to the engine: values sent and read by key, commands,
	/// the texts, the options, the project and the engine's notifications, which reach the events
	/// of their names through notify objects. A command goes to the UI's handlers, then to the
	/// program's own dialogs and wizards, then to the engine.
	/// </summary>
	public class WindowManager : IDisposable
	{
		private static int sIdelForbidden;
		private readonly GenomeBase mGenomeBase = new GenomeBase();
		private readonly EngineApplication mEngine = new EngineApplication(System.IO.Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "melveLia", "Heroglyph", "Engine.settings"));
		private readonly Dictionary<EnumOptions, bool> mOptions = new Dictionary<EnumOptions, bool>();
		private readonly List<EnumValues> mDelayedCommands = new List<EnumValues>();
		private int mOpenWizardFormCount;
		private int mParenthesisCount;
		private ImageCache mImageCache;

		public WindowManager()
		{
			Values = new WindowManagerValues(mEngine);
			foreach (FieldInfo field in typeof(WindowManager).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)) {
				if (field.FieldType != typeof(EventHandler<NotifyArgs>))
					continue;
				Notify notify = new Notify(field.Name);
				notify.Handler += (sender, e) => Raise((EventHandler<NotifyArgs>)field.GetValue(this), e.Trigger);
				mEngine.Advise(notify);
			}
			ValuesApplication = new WindowManagerValues(mGenomeBase);
			AppEnvValue = mGenomeBase.MakeValue();
			PrjEnvValue = mGenomeBase.MakeValue();
			ApplicationValues.Load(this);
			mImageCache = new ImageCache(this);
			System.Windows.Forms.Application.Idle += Application_Idle;
		}

		public void Dispose()
		{
			System.Windows.Forms.Application.Idle -= Application_Idle;
			mEngine.Execute("StopPlay");
			mImageCache.Dispose();
		}

		/// <summary>The engine's idle turn comes with the message loop's.</summary>
		void Application_Idle(object sender, EventArgs e)
		{
			OnIdel();
		}

		#region Errors and idle handling

		/// <summary>Shows an error that a handler caught.</summary>
		public static void HandleError(Exception e)
		{
			melveLia.UI.Protocol.PrintError(e.ToString());
			// An error that comes again (as on every idle turn) is written once.
			lock (sErrorsShown)
				if (!sErrorsShown.Add(e.GetType() + e.Message + e.StackTrace))
					return;
			Console.Error.WriteLine(e);
		}

		private static readonly HashSet<string> sErrorsShown = new HashSet<string>();

		/// <summary>
		/// Tells a notification to each handler, as the engine does through its notify objects: an
		/// error of one handler is shown, and the next handler still runs.
		/// </summary>
		private void Raise(EventHandler<NotifyArgs> handlers, string trigger)
		{
			if (handlers == null)
				return;
			foreach (EventHandler<NotifyArgs> handler in handlers.GetInvocationList()) {
				try {
					handler(this, new NotifyArgs(trigger));
				} catch (Exception e) {
					HandleError(e);
				}
			}
		}

		public static void ForbidIdelHandling()
		{
			sIdelForbidden++;
		}

		public static void PermitIdelHandling()
		{
			if (sIdelForbidden > 0)
				sIdelForbidden--;
		}

		/// <summary>Raises Idel, and IdelOneShot once, unless idle handling is forbidden.</summary>
		public void OnIdel()
		{
			if (sIdelForbidden > 0)
				return;
			EventHandler<NotifyArgs> oneShot = IdelOneShot;
			IdelOneShot = null;
			Raise(oneShot, "IdelOneShot");
			Raise(Idel, "Idel");
		}

		#endregion

		#region Values

		public WindowManagerValues Values { get; private set; }
		public WindowManagerValues ValuesApplication { get; private set; }
		public IGenomeValue AppEnvValue { get; private set; }
		public IGenomeValue PrjEnvValue { get; private set; }

		public IGenomeValue MakeValue()
		{
			return mGenomeBase.MakeValue();
		}

		/// <summary>
		/// Hands a value to the engine, which performs a request, or merges a change into the key's
		/// state and tells it by the key's notification ("FontInfo" raises FontInfoChanged).
		/// </summary>
		public void SendAndDisposeValue(EnumValues key, IGenomeValue value)
		{
			mEngine.Send(key.ToString(), value);
		}

		/// <summary>The engine answers a request in the value itself; here whether a picture loads.</summary>
		public void SendRequestValue(EnumValues key, IGenomeValue value)
		{
			if (key == EnumValues.LoadableImage)
				value.SetInt32("valid", LoadsAsImage(value.ReadString("Filename")) ? 1 : 0);
			Values.Store(key, value);
		}

		static bool LoadsAsImage(string fileName)
		{
			try {
				using (Image.FromFile(fileName))
					return true;
			} catch (Exception) {
				return false;
			}
		}

		public ProjectStatus ProjectStatus
		{
			get { return ProjectStatus.Current(this); }
		}

		public ProjectStatus CurrentProjectStatus
		{
			get { return ProjectStatus.CurrentNoCached(this); }
		}

		public bool ProjectCreated
		{
			get { return ProjectStatus.Created; }
		}

		public DomainStatus DomainStatus
		{
			get { return DomainStatus.Current(this); }
		}

		public TimeLocator TimeLocator
		{
			get { return new TimeLocator(Values[EnumValues.TimeLocator]); }
		}

		public bool Developer { get; set; }

		public bool PluginMode
		{
			get { return ProjectStatus.Plugin; }
		}

		public ImageCache ImageCache
		{
			get { return mImageCache; }
		}

		/// <summary>The previews of a named set of presets.</summary>
		public IImageProvider ImageProvider(string name)
		{
			return new melveLiaIntuiUiV1.ImageProvider();
		}

		/// <summary>The previews of the presets of a preset file.</summary>
		public PresetImageProvider PresetImageProvider(string fileName)
		{
			return new PresetImageProvider(new melveLiaIntuiUiV1.ImageProvider());
		}

		/// <summary>The previews of projects.</summary>
		public IImageProvider ProjectImageProvider()
		{
			return new melveLiaIntuiUiV1.ImageProvider();
		}

		/// <summary>The frames of the current project around the locator; the renderer has none here.</summary>
		public IImageValueProvider ProjectLocatorImageValueProvider()
		{
			return null;
		}

		/// <summary>The project's video format, as the project status keeps it.</summary>
		public VideoFormat VideoFormat
		{
			get { return VideoFormatInfo.Current(this).VideoFormat; }
		}

		/// <summary>
		/// The engine's reading of a picture file, which the image cache keeps: here through
		/// System.Drawing, copied so the file is not held open.
		/// </summary>
		public Image LoadImage(string fileName)
		{
			using (Image image = Image.FromFile(fileName))
				return new Bitmap(image);
		}

		#endregion

		#region Texts

		/// <summary>The engine's text for an id; here the id's name.</summary>
		public string LocalizedText(EnumTxt txt)
		{
			return txt.ToString();
		}

		public string LocalizedText(melveLia.UI.CellSizeAlignMode mode)
		{
			return mode.ToString();
		}

		public string LocalizedText(Productions.StockAligment align)
		{
			return align.ToString().Replace('_', ' ');
		}

		public string LocalizedLabelText(EnumValues value)
		{
			return value.ToString();
		}

		public string LocalizedLabelText(EnumOptions option)
		{
			return option.ToString();
		}

		public string LocalizedTooltipText(EnumValues value)
		{
			return value.ToString();
		}

		public string LocalizedTooltipText(EnumOptions option)
		{
			return option.ToString();
		}

		public string LocalizedExtraText(EnumValues value)
		{
			return "";
		}

		#endregion

		#region Options

		public bool GetBoolOption(EnumOptions option)
		{
			bool value;
			return mOptions.TryGetValue(option, out value) && value;
		}

		public void SetBoolOption(EnumOptions option, bool value)
		{
			mOptions[option] = value;
			Raise(OptionChanged, option.ToString());
		}

		#endregion

		#region Commands

		/// <summary>
		/// Offers a command to the Execute subscribers until one handles it, then to the program's
		/// own dialogs and wizards, then to the engine.
		/// </summary>
		public bool ExecuteCommand(EnumValues command)
		{
			return ExecuteCommand(new ExecuteArgs(command));
		}

		/// <summary>A command by its name, as a command's Tag holds it.</summary>
		public bool ExecuteCommand(string command)
		{
			return ExecuteCommand((EnumValues)Enum.Parse(typeof(EnumValues), command));
		}

		public bool ExecuteCommand(ExecuteArgs args)
		{
			if (Execute != null) {
				foreach (EventHandler<ExecuteArgs> handler in Execute.GetInvocationList()) {
					handler(this, args);
					if (args.Handled)
						break;
				}
			}
			if (!args.Handled)
				args.Handled = PerformCommand(args.Command);
			if (!args.Handled && (args.Command == EnumValues.Quit || args.Command == EnumValues.Shutdown)) {
				System.Windows.Forms.Application.Exit();
				args.Handled = true;
			}
			if (!args.Handled)
				mDelayedCommands.Add(args.Command);
			return args.Handled;
		}

		/// <summary>
		/// The commands whose work is the program's own: the about box, the file dialogs of the
		/// project, the change of format, the colour chooser, and the wizards with no notification
		/// of the engine; the engine takes the others.
		/// </summary>
		bool PerformCommand(EnumValues command)
		{
			string fileName;
			switch (command) {
			case EnumValues.About:
				MessageBox.Show(MainWindow, LocalizedText(EnumTxt.ApplicationName), LocalizedLabelText(EnumValues.About));
				return true;
			case EnumValues.OpenProject:
				if ((fileName = ProjectFileName(new OpenFileDialog(), command)) != null)
					OpenProject(fileName);
				return true;
			case EnumValues.SaveProject:
			case EnumValues.SaveProjectAndExit:
				if (!ProjectCreated || !string.IsNullOrEmpty(ProjectStatus.Filename))
					break;
				goto case EnumValues.SaveAsProject;
			case EnumValues.SaveAsProject:
				if (ProjectCreated && (fileName = ProjectFileName(new SaveFileDialog(), EnumValues.SaveAsProject)) != null) {
					IGenomeValue save = MakeValue();
					save.SetString("Filename", fileName);
					SendAndDisposeValue(EnumValues.SaveAsProject, save);
				}
				return true;
			case EnumValues.ChangeProjectFormat:
				WizardGenForm.Options opt = new WizardGenForm.Options();
				opt.VideoFormatVisible = true;
				opt.FormTitle = LocalizedText(EnumTxt.VideoFormat);
				if (ProjectCreated && Wizard(opt) == DialogResult.OK && opt.VideoFormat != null) {
					ChangeProjectFormat change = ChangeProjectFormat.Empty(this);
					change.VideoFormat = opt.VideoFormat;
					change.SendAndDispose(this);
				}
				return true;
			case EnumValues.OpenFrontColors:
				using (ColorDialog dialog = new ColorDialog()) {
					dialog.Color = FrontDesignInfo.Current(this).Color;
					if (FrontDesignInfo.Current(this).Enabled && dialog.ShowDialog(MainWindow) == DialogResult.OK) {
						FrontDesignInfo front = FrontDesignInfo.Empty(this);
						front.Type = TextureCategory.Color;
						front.Color = dialog.Color;
						front.SendAndDispose(this);
					}
				}
				return true;
			case EnumValues.OpenInsertRouteWizard:
				PerformOpenRouteWizard(null, false);
				return true;
			case EnumValues.OpenInsertDiashowWizard:
				PerformOpenDiashowWizard(null, false);
				return true;
			case EnumValues.OpenInsertVideowallWizard:
				PerformOpenVideowallWizard(null, false);
				return true;
			case EnumValues.OpenInsertScriptWizard:
				PerformOpenAssortmentWizard(null, EnumValues.WizardInsertScriptAssortments, false);
				return true;
			}
			return mEngine.Execute(command.ToString());
		}

		/// <summary>The project file the user picks in a file dialog; null when cancelled.</summary>
		string ProjectFileName(FileDialog dialog, EnumValues command)
		{
			using (dialog) {
				dialog.Title = LocalizedLabelText(command);
				dialog.Filter = "Projects (*.hprj)|*.hprj|All files (*.*)|*.*";
				dialog.FileName = System.IO.Path.GetFileName(ProjectStatus.Filename);
				return dialog.ShowDialog(MainWindow) == DialogResult.OK ? dialog.FileName : null;
			}
		}

		/// <summary>Offers the commands no subscriber handled once more.</summary>
		public void ExecuteDelayedCommands()
		{
			EnumValues[] commands = mDelayedCommands.ToArray();
			mDelayedCommands.Clear();
			foreach (EnumValues command in commands) {
				ExecuteArgs args = new ExecuteArgs(command);
				if (Execute != null)
					Execute(this, args);
			}
		}

		public void CmdActivateEditMode(EditMode.Modes mode)
		{
			EditMode.ActivateMode(this, mode);
		}

		public void CmdActivateCanvasControl()
		{
			ExecuteCommand(EnumValues.ActivateCanvasControl);
		}

		public void ShowMainGui(string name)
		{
			ExecuteCommand(EnumValues.ShowMainGui);
		}

		/// <summary>
		/// A window closes: a project changed since it was saved is offered to be saved first.
		/// Cancel keeps the window; Yes saves (to a file picked when it has none), and a save that
		/// did not happen keeps it too.
		/// </summary>
		public void FormClosing(object sender, FormClosingEventArgs e)
		{
			ProjectStatus status = CurrentProjectStatus;
			if (e.Cancel || !status.Created || !status.Modified)
				return;
			switch (MessageBox.Show(MainWindow, LocalizedLabelText(EnumValues.SaveProject), LocalizedText(EnumTxt.ApplicationName), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question)) {
			case DialogResult.Cancel:
				e.Cancel = true;
				break;
			case DialogResult.Yes:
				ExecuteCommand(EnumValues.SaveProject);
				e.Cancel = CurrentProjectStatus.Modified;
				break;
			}
		}

		#endregion

		#region Parenthesis (changes tried out, as a preview, and taken back at its end)

		public bool Parenthesis
		{
			get { return mParenthesisCount > 0; }
		}

		/// <summary>The engine takes back the changes made until the parenthesis is destroyed.</summary>
		public void SetupParenthesis()
		{
			mParenthesisCount++;
			mEngine.Execute("BeginParenthesis");
		}

		public void SetupParenthesis(ParenthesisModifyMode mode)
		{
			SetupParenthesis();
		}

		public void DestroyParenthesis()
		{
			if (mParenthesisCount > 0) {
				mParenthesisCount--;
				mEngine.Execute("EndParenthesis");
			}
		}

		public void InterruptParenthesis()
		{
			while (mParenthesisCount > 0)
				DestroyParenthesis();
		}

		#endregion

		#region Project

		/// <summary>Asks the engine for a new project in its current format.</summary>
		public bool NewProject()
		{
			return NewProject(null);
		}

		/// <summary>Asks the engine for a new project in the given format (none: its current one).</summary>
		public bool NewProject(VideoFormat format)
		{
			melveLia.Heroglyph.UI.NewProject request = melveLia.Heroglyph.UI.NewProject.Empty(this);
			if (format != null)
				request.VideoFormat = format;
			request.SendAndDispose(this);
			return ProjectCreated;
		}

		/// <summary>Asks the engine to open a saved project.</summary>
		public void OpenProject(string fileName)
		{
			IGenomeValue open = MakeValue();
			open.SetString("Filename", fileName);
			SendAndDisposeValue(EnumValues.OpenProject, open);
		}

		public void DiscardProject()
		{
			mEngine.Execute("CloseProject");
		}

		public void DefaultProject()
		{
			if (!ProjectCreated)
				NewProject();
		}

		public void OnNewEmptyProject(object sender, NotifyArgs e)
		{
			if (NewEmptyProject != null)
				NewEmptyProject(sender, e);
		}

		/// <summary>Opens the generic wizard with the given options, over the main window.</summary>
		public DialogResult Wizard(WizardGenForm.Options options)
		{
			return WizardGenForm.ModalDialog(WizardParent(null), this, options);
		}

		/// <summary>The program's main window, which owns its wizards.</summary>
		public Form MainWindow { get; set; }

		/// <summary>The owner given, else the main window.</summary>
		Control WizardParent(IWin32Window owner)
		{
			return (owner as Control) ?? MainWindow;
		}

		/// <summary>
		/// Starts a new project: the new-project wizard offers the engine's collection of new
		/// projects and the video format, and makes the project the chosen job describes.
		/// </summary>
		public DialogResult PerformNewProject(IWin32Window owner, bool startup)
		{
			WizardGenForm.Options opt = new WizardGenForm.Options();
			opt.Assortment = EnumValues.WizardNewProjectAssortments;
			opt.VideoFormatVisible = true;
			opt.HideMainForm = startup;
			opt.Job = new Jobs.NewProjectJob();
			opt.FormTitle = LocalizedLabelText(EnumValues.NewProject);
			return WizardGenForm.ModalDialog(WizardParent(owner), this, opt);
		}

		public DialogResult PerformNewProject(bool startup)
		{
			return PerformNewProject(null, startup);
		}

		public DialogResult PerformNewProject()
		{
			return PerformNewProject(null, false);
		}

		/// <summary>Asks the engine for a slide show project.</summary>
		public void PerformNewDiashowProject()
		{
			ExecuteCommand(EnumValues.OpenInsertDiashowWizard);
		}

		/// <summary>
		/// Opens a job's wizard in the generic wizard form. At start, with no project open, a
		/// default project is made first; the wizard adds to the open project.
		/// </summary>
		DialogResult PerformOpenJobWizard(IWin32Window owner, Control job, EnumValues title, bool startup)
		{
			if (startup)
				DefaultProject();
			((IWindowManagerRef)job).WindowManager = this;
			WizardGenForm.Options opt = new WizardGenForm.Options();
			opt.HideMainForm = startup;
			opt.Job = (IPerformObject)job;
			opt.FormTitle = LocalizedLabelText(title);
			return WizardGenForm.ModalDialog(WizardParent(owner), this, opt);
		}

		public DialogResult PerformOpenRouteWizard(IWin32Window owner, bool startup)
		{
			return PerformOpenJobWizard(owner, new Jobs.TravelRouteWizardJob(), EnumValues.OpenInsertRouteWizard, startup);
		}

		public DialogResult PerformOpenDiashowWizard(IWin32Window owner, bool startup)
		{
			return PerformOpenJobWizard(owner, new Jobs.DiashowWizardJob(), EnumValues.OpenInsertDiashowWizard, startup);
		}

		public DialogResult PerformOpenVideowallWizard(IWin32Window owner, bool startup)
		{
			return PerformOpenJobWizard(owner, new Jobs.VideoWallWizardJob(), EnumValues.OpenInsertVideowallWizard, startup);
		}

		/// <summary>Opens the generic wizard on one of the engine's collections.</summary>
		public DialogResult PerformOpenAssortmentWizard(IWin32Window owner, EnumValues assortment, bool startup)
		{
			WizardGenForm.Options opt = new WizardGenForm.Options();
			opt.Assortment = assortment;
			opt.VideoFormatVisible = startup;
			opt.HideMainForm = startup;
			opt.FormTitle = LocalizedText(EnumTxt.InsertElement);
			return WizardGenForm.ModalDialog(WizardParent(owner), this, opt);
		}

		/// <summary>The productions are offered by the engine's collection of templates.</summary>
		public DialogResult PerformOpenProductionWizard(IWin32Window owner, bool startup)
		{
			return PerformOpenAssortmentWizard(owner, EnumValues.WizardInsertCollectionAssortments, startup);
		}

		/// <summary>Makes a new project in the current format holding the given project file.</summary>
		public void PerformAppendProject(string fileName)
		{
			PerformObject.Perform(new Jobs.AppendProjectJob(), this, VideoFormat, fileName);
		}

		/// <summary>Asks the engine to change the project's format.</summary>
		public void PerformChangeProjectFormat()
		{
			ExecuteCommand(EnumValues.ChangeProjectFormat);
		}

		/// <summary>The engine's application, which makes the engine's windows.</summary>
		public IApplication Application
		{
			get { return mEngine; }
		}

		public void IncrementOpenWizardFormCount()
		{
			mOpenWizardFormCount++;
		}

		public void DecrementOpenWizardFormCount()
		{
			mOpenWizardFormCount--;
		}

		public bool WizardFormOpend
		{
			get { return mOpenWizardFormCount > 0; }
		}

		/// <summary>Whether the tool windows take input; the main window clears it while modal.</summary>
		public bool ToolWindowEnabled { get; set; }

		#endregion

		#region Notifications of the engine

		public event EventHandler<ExecuteArgs> Execute;
		public event EventHandler<NotifyArgs> ApplicationStarted;
		public event EventHandler<NotifyArgs> Idel;
		public event EventHandler<NotifyArgs> IdelOneShot;
		public event EventHandler<NotifyArgs> ProjectStatusChanged;
		public event EventHandler<NotifyArgs> NewEmptyProject;
		public event EventHandler<NotifyArgs> OptionChanged;
		public event EventHandler<NotifyArgs> EditModeChanged;
		public event EventHandler<NotifyArgs> BevelDesignInfoChanged;
		public event EventHandler<NotifyArgs> AuraDesignInfoChanged;
		public event EventHandler<NotifyArgs> BlockAlignStatusChanged;
		public event EventHandler<NotifyArgs> KerningChanged;
		public event EventHandler<NotifyArgs> BlurInfoChanged;
		public event EventHandler<NotifyArgs> BoldInfoChanged;
		public event EventHandler<NotifyArgs> DashInfoChanged;
		public event EventHandler<NotifyArgs> ItalicInfoChanged;
		public event EventHandler<NotifyArgs> OpacityInfoChanged;
		public event EventHandler<NotifyArgs> RotationInfoChanged;
		public event EventHandler<NotifyArgs> TubeInfoChanged;
		public event EventHandler<NotifyArgs> PieceSelected;
		public event EventHandler<NotifyArgs> PlayStatusChanged;
		public event EventHandler<NotifyArgs> TimeCursorChanged;
		public event EventHandler<NotifyArgs> BlockDeepStatusChanged;
		public event EventHandler<NotifyArgs> BlockMetricInfoChanged;
		public event EventHandler<NotifyArgs> ClipboardStatusChanged;
		public event EventHandler<NotifyArgs> DisplayOptionChanged;
		public event EventHandler<NotifyArgs> DomainChanged;
		public event EventHandler<NotifyArgs> EffectLevelChanged;
		public event EventHandler<NotifyArgs> EffectLevelStatusChanged;
		public event EventHandler<NotifyArgs> FontInfoChanged;
		public event EventHandler<NotifyArgs> FrontDesignInfoChanged;
		public event EventHandler<NotifyArgs> GfxBoxSelected;
		public event EventHandler<NotifyArgs> GlowDesignInfoChanged;
		public event EventHandler<NotifyArgs> GlyphFlipStatusChanged;
		public event EventHandler<NotifyArgs> HideRgvs;
		public event EventHandler<NotifyArgs> ViewRgvs;
		public event EventHandler<NotifyArgs> LocalizeChanged;
		public event EventHandler<NotifyArgs> MaskDesignInfoChanged;
		public event EventHandler<NotifyArgs> OpenInsertCollectionWizard;
		public event EventHandler<NotifyArgs> OpenInsertComponentWizard;
		public event EventHandler<NotifyArgs> OpenInsertProjectWizard;
		public event EventHandler<NotifyArgs> OpenNewProjectWizard;
		public event EventHandler<NotifyArgs> OutlineDesignInfoChanged;
		public event EventHandler<NotifyArgs> PersDesignInfoChanged;
		public event EventHandler<NotifyArgs> PluginRenderChanged;
		public event EventHandler<NotifyArgs> ShadowDesignInfoChanged;
		public event EventHandler<NotifyArgs> SyncEnvDatas;
		public event EventHandler<NotifyArgs> TextJustifyChanged;
		public event EventHandler<NotifyArgs> TimeLocatorChanged;
		public event EventHandler<NotifyArgs> TimelineObjectStatusChanged;
		public event EventHandler<NotifyArgs> UndoRedoChanged;
		public event EventHandler<NotifyArgs> VideoFormatChanged;

		/// <summary>The engine has started: the windows may read its values now.</summary>
		public void OnApplicationStarted()
		{
			Raise(ApplicationStarted, "ApplicationStarted");
		}

		#endregion
	}
}
