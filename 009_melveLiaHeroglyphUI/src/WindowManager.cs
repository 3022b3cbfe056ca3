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

		public WindowManagerValues(IGenomeBase genomeBase)
		{
			mBase = genomeBase;
		}

		public IGenomeValue this[EnumValues key]
		{
			get
			{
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
	/// the texts, the options, the project and the engine's notifications. The renderer itself is
	/// not here: values sent are kept as the engine's state and read back as they were sent.
	/// </summary>
	public class WindowManager : IDisposable
	{
		private static int sIdelForbidden;
		private readonly GenomeBase mGenomeBase = new GenomeBase();
		private readonly Dictionary<EnumOptions, bool> mOptions = new Dictionary<EnumOptions, bool>();
		private readonly List<EnumValues> mDelayedCommands = new List<EnumValues>();
		private int mOpenWizardFormCount;
		private int mParenthesisCount;
		private ImageCache mImageCache;

		public WindowManager()
		{
			Values = new WindowManagerValues(mGenomeBase);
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
		/// Hands a value to the engine, which keeps it as the current one of its key and tells it
		/// by the key's notification ("FontInfo" raises FontInfoChanged), where there is one.
		/// </summary>
		public void SendAndDisposeValue(EnumValues key, IGenomeValue value)
		{
			if (key == EnumValues.NewProject)
				MakeProject(value);
			Values.Store(key, value);
			FieldInfo field = typeof(WindowManager).GetField(key + "Changed", BindingFlags.Instance | BindingFlags.NonPublic);
			EventHandler<NotifyArgs> changed = field == null ? null : field.GetValue(this) as EventHandler<NotifyArgs>;
			Raise(changed, key.ToString());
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

		/// <summary>Offers a command to the Execute subscribers until one handles it.</summary>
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
			if (!args.Handled && (args.Command == EnumValues.Quit || args.Command == EnumValues.Shutdown)) {
				System.Windows.Forms.Application.Exit();
				args.Handled = true;
			}
			if (!args.Handled)
				mDelayedCommands.Add(args.Command);
			return args.Handled;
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

		/// <summary>The main window closes: the engine lets it.</summary>
		public void FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		#endregion

		#region Parenthesis (one undo step for several changes)

		public bool Parenthesis
		{
			get { return mParenthesisCount > 0; }
		}

		public void SetupParenthesis()
		{
			mParenthesisCount++;
		}

		public void SetupParenthesis(ParenthesisModifyMode mode)
		{
			mParenthesisCount++;
		}

		public void DestroyParenthesis()
		{
			if (mParenthesisCount > 0)
				mParenthesisCount--;
		}

		public void InterruptParenthesis()
		{
			mParenthesisCount = 0;
		}

		#endregion

		#region Project

		/// <summary>Asks the engine for a new project in its current format.</summary>
		public bool NewProject()
		{
			return NewProject(null);
		}

		/// <summary>Asks the engine for a new project in the given format.</summary>
		public bool NewProject(VideoFormat format)
		{
			melveLia.Heroglyph.UI.NewProject request = melveLia.Heroglyph.UI.NewProject.Empty(this);
			// The engine's default format for a first project named without one: DV PAL, the
			// fallback the wizards name.
			if (format == null && VideoFormat.Width == 0)
				format = VideoFormat.FormatDvPal;
			if (format != null)
				request.VideoFormat = format;
			request.SendAndDispose(this);
			return ProjectCreated;
		}

		/// <summary>
		/// The engine's side of a new-project request: the project is created, in the requested
		/// format where the request names one.
		/// </summary>
		private void MakeProject(IGenomeValue request)
		{
			if (request.Exists("width")) {
				IGenomeValue format = MakeValue();
				format.SetInt32("width", request.ReadInt32("width"));
				format.SetInt32("height", request.ReadInt32("height"));
				format.SetFloat("fps", request.ReadFloat("fps"));
				format.SetFloat("pra", request.ReadFloat("pra"));
				SendAndDisposeValue(EnumValues.VideoFormatInfo, format);
				Raise(VideoFormatChanged, "VideoFormat");
			}
			IGenomeValue status = MakeValue();
			status.SetInt32("Created", 1);
			status.SetInt32("SaveAsProject", 1);
			SendAndDisposeValue(EnumValues.ProjectStatus, status);
		}

		public void OpenProject(string fileName)
		{
			IGenomeValue status = MakeValue();
			status.SetInt32("Created", 1);
			status.SetInt32("SaveProject", 1);
			status.SetInt32("SaveAsProject", 1);
			status.SetString("Filename", fileName);
			SendAndDisposeValue(EnumValues.ProjectStatus, status);
		}

		public void DiscardProject()
		{
			SendAndDisposeValue(EnumValues.ProjectStatus, MakeValue());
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
		public IApplication Application { get; } = new melveLiaIntuiUiV1.EngineApplication();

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
