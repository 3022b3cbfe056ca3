/*
 * Collects video wall settings and, on finish, sends one MakeVideowall command through the
 * WindowManager that builds the wall from them. The settings are a grid of cells, texture and mask
 * file lists, preset strings, durations and an effect mode. Most settings are read from an
 * application store on start and written back on finish. Preview is rebuilt lazily:
 * UpdateVideoWallPreview only counts changes, and the rebuild happens when
 * MakeLocatorPreviewImageProvider is next called. OnStart needs both WindowManager and Navigation
 * set before it loads settings and sets the button texts.
 */
namespace melveLia.Heroglyph.UI.Wizard {
	using melveLia.UI;
	using static melveLia.UI.Controls.VideoWallPageControl;
	using melveLia.UI.Video;
	using melveLia.UI.KryptonWizard;

	using System;
	using System.ComponentModel;
	using System.Collections.Specialized;

	public class VideoWallWizard : WizardComponent, IWindowManagerRef {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private WindowManager mWindowManager = null;

		private VideoWallGrid mGrid = null;

		private StringCollection mTextureFileNames = null;

		private StringCollection mMaskFileNames = null;

		private string mCellStylePreset = null;
		private string mFullEffectPreset = null;
		private string mInEffectPreset = null;
		private string mOutEffectPreset = null;
		/// <summary>
		/// Init runs ResetProperties after these initializers, so a new wizard starts with In and
		/// Out durations of 2, not 1.
		/// </summary>
		private decimal mDuration = 5;
		private decimal mInEffectDuration = 1;
		private decimal mOutEffectDuration = 1;
		private CellSizeAlignMode mCellSizeAlign = CellSizeAlignMode.CenterCrop;
		private EffectType mEffectAs = EffectType.None;

		private WizardPreview mPreview = null;

		/// <summary>
		/// Counts setting changes since the last preview rebuild. Any nonzero value makes
		/// MakeLocatorPreviewImageProvider rebuild the preview project, and that method then resets
		/// it to 0.
		/// </summary>
		private int DataChangeCount = 0;


		public VideoWallWizard() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Runs after InitializeComponent, so the defaults are in place before the designer or
			// caller assigns any properties.
			this.Init();
		}

		/// <summary>
		/// Required for Designer support.
		/// </summary>
		/// <param name="container"></param>
		public VideoWallWizard(IContainer container) {
			container.Add(this);
			InitializeComponent();

			this.Init();
		}

		private void Init() {
			// SafeArea is never written by SaveEnv or read by LoadEnv, so every wizard instance
			// starts with it on.
			SafeArea = true;
			ResetProperties();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		[Browsable(false)]
		public WindowManager WindowManager {
			get { return mWindowManager; }
			set { mWindowManager = value; }
		}

		public bool FinishEnabled { 
			// Only checks that a grid exists. A grid with no cells still enables finishing.
			get { return Grid != null; }
		}


		public WizardPreview Preview {
			get { return mPreview; }
			set { mPreview = value; }
		}



		#region configuration properties

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public VideoWallGrid Grid {
			get { return mGrid; }
			set { mGrid = value; }
		}

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public StringCollection TextureFileNames {
			get { return mTextureFileNames; }
			set { mTextureFileNames = value; }
		}

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public StringCollection MaskFileNames {
			get { return mMaskFileNames; }
			set { mMaskFileNames = value; }
		}

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string CellStylePreset {
			get { return mCellStylePreset; }
			set { mCellStylePreset = value; }
		}

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string FullEffectPreset {
			get { return mFullEffectPreset; }
			set { mFullEffectPreset = value; }
		}

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string InEffectPreset {
			get { return mInEffectPreset; }
			set { mInEffectPreset = value; }
		}

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string OutEffectPreset {
			get { return mOutEffectPreset; }
			set { mOutEffectPreset = value; }
		}

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public decimal Duration {
			get { return mDuration; }
			set { mDuration = value; }
		}

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public decimal InEffectDuration {
			get { return mInEffectDuration; }
			set { mInEffectDuration = value; }
		}

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public decimal OutEffectDuration {
			get { return mOutEffectDuration; }
			set { mOutEffectDuration = value; }
		}

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EffectType EffectAs {
			get { return mEffectAs; }
			set { mEffectAs = value; }
		}

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CellSizeAlignMode CellSizeAlign {
			get { return mCellSizeAlign; }
			set { mCellSizeAlign = value; }
		}

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool SafeArea { get; set; }

		#endregion


		#region direct override callbacks

		public override void OnActivePageChanged(EventArgs e) {
			// Recomputed on every page change, so Next turns into Finish exactly when the last
			// visible page becomes active.
			Navigation.NextButtonAsFinish = ActivePage == LastVisiblePage;

			base.OnActivePageChanged(e);
			// Passing false leaves DataChangeCount unchanged. Only the preview status and
			// navigation mode are refreshed and the preview reopened.
			UpdateVideoWallPreview(false);
		}

		public override void OnCanceled(EventArgs e) {
			// Cancel does not call SaveEnv, so changes made in this session are dropped and the
			// next start loads the previously saved values.
			CloseVideoWallPreview();
			base.OnCanceled(e);
		}

		public override void OnFinished(EventArgs e) {
			// The order matters: the preview project is torn down and settings saved before the
			// real wall is built. Unlike OnStart, this path assumes WindowManager and Grid are
			// set.
			CloseVideoWallPreview();
			SaveEnv();

			CreateVideoWall();
			ActivateBlockeditMode();

			base.OnFinished(e);
			Feedback.Successful();
		}

		public override void OnStart(EventArgs e) {
			base.OnStart(e);

			if (this.WindowManager != null && Navigation != null) {
				// LoadEnv overwrites the ResetProperties defaults key by key. Any key missing from
				// the store keeps its default.
				LoadEnv();

				WindowManager.DefaultProject();
				EditMode.ActivateMode(this.WindowManager, EditMode.Modes.Animate);

				Navigation.FinishButtonText = this.WindowManager.LocalizedText(EnumTxt.Insert);
				Navigation.BackButtonText = this.WindowManager.LocalizedText(EnumTxt.Back);
				Navigation.NextButtonText = this.WindowManager.LocalizedText(EnumTxt.Next);
				Navigation.CancelButtonText = this.WindowManager.LocalizedText(EnumTxt.Cancel);
			}
		}
		#endregion


		#region app-env

		/// <summary>
		/// Creates the "VideowallWizard" sub-store if needed and returns it. Callers own the
		/// returned value and dispose it.
		/// </summary>
		private melveLiaIntuiUiV1.IGenomeValue	GetEnvStore() {
			melveLiaIntuiUiV1.IGenomeValue value = this.WindowManager.AppEnvValue;
			value.MakeDir("VideowallWizard");
			return value.GetValue("VideowallWizard");
		}

		/// <summary>
		/// The preset strings are passed unchanged to MakeVideowall. CellSizeAlign and SafeArea are
		/// not reset here.
		/// </summary>
		private void ResetProperties() {
			CellStylePreset = "4:@SoftRoundBevel";
			FullEffectPreset = "14:@PersWallShift";
			InEffectPreset = "2:@WallCellZoom";
			OutEffectPreset = "2:@WallCellRotation";
			Duration = 5;
			InEffectDuration = 2;
			OutEffectDuration = 2;
			EffectAs = EffectType.None;
		}

		internal void LoadEnv() {
			melveLiaIntuiUiV1.IGenomeValue value = null;
			try {
				value = GetEnvStore();
				if (value.Exists("CellStylePreset")) {
					CellStylePreset = value.ReadString("CellStylePreset");
				}
				if (value.Exists("FullEffectPreset")) {
					FullEffectPreset = value.ReadString("FullEffectPreset");
				}
				if (value.Exists("InEffectPreset")) {
					InEffectPreset = value.ReadString("InEffectPreset");
				}
				if (value.Exists("OutEffectPreset")) {
					OutEffectPreset = value.ReadString("OutEffectPreset");
				}
				if (value.Exists("Duration")) {
					// Durations are stored as floats and cast back to decimal, the reverse of the
					// double casts in SaveEnv.
					Duration = (decimal)value.ReadFloat("Duration");
				}
				if (value.Exists("InEffectDuration")) {
					InEffectDuration = (decimal)value.ReadFloat("InEffectDuration");
				}
				if (value.Exists("OutEffectDuration")) {
					OutEffectDuration = (decimal)value.ReadFloat("OutEffectDuration");
				}
				if (value.Exists("EffectAs")) {
					// EffectAs is stored as its enum name. Enum.Parse throws on an unknown name;
					// because this key is read last, all earlier keys keep their loaded values.
					EffectAs = (EffectType)Enum.Parse(typeof(EffectType), value.ReadString("EffectAs"));
				}
			}
			catch (System.Exception error) {
				// Errors are reported, not rethrown, so the wizard carries on with whatever values
				// were loaded. The finally block still disposes the store.
				WindowManager.HandleError(error);
			}
			finally {
				if (value != null) {
					 value.Dispose();
				}
			}
		}

		internal void SaveEnv() {
			// There is no try/catch here, so a store failure propagates into OnFinished before the
			// wall is created.
			melveLiaIntuiUiV1.IGenomeValue value = this.GetEnvStore();
			value.SetString("CellStylePreset", CellStylePreset);
			value.SetString("FullEffectPreset", FullEffectPreset);
			value.SetString("InEffectPreset", InEffectPreset);
			value.SetString("OutEffectPreset", OutEffectPreset);
			value.SetFloat("Duration", (double)Duration);
			value.SetFloat("InEffectDuration", (double)InEffectDuration);
			value.SetFloat("OutEffectDuration", (double)OutEffectDuration);
			value.SetString("EffectAs", EffectAs.ToString());
			value.Dispose();
		}

		internal void ResetEnv() {
			ResetProperties();

			UpdateVideoWallPreview(true);
		}
		#endregion
		
		#region logic

		private void UpdateStatus() {
			// Strict page order is enforced until the grid has at least one cell.
			Navigation.StrictOrderNavigation = !PreviewPossible;			
		}

		private void CreateVideoWall() {
			CreateGlyphs();
		}

		private void ActivateBlockeditMode() {
			EditMode editMode = EditMode.Empty(this.WindowManager);
			// Switches to this mode after finishing, replacing the Animate mode set in OnStart.
			editMode.Mode = EditMode.Modes.Gereric;
			editMode.SendAndDispose(this.WindowManager);
		}

		private void CreateGlyphs() {
			MakeVideowall makeVideowall = MakeVideowall.Empty(this.WindowManager);

			// defaults
			if (Duration < (decimal)0.1) {
				Duration = 5;
			}
			if (InEffectDuration < (decimal)0.1) {
				InEffectDuration = 1;
			}
			if (OutEffectDuration < (decimal)0.1) {
				OutEffectDuration = 1;
			}
			// wall duration corrigieren
			if (InEffectDuration + OutEffectDuration > Duration) {
				Duration = InEffectDuration + OutEffectDuration;
			}


			// Grid must be non-null here. Every cell is read from it below.
			makeVideowall.Fields = Grid.Fields;
			makeVideowall.Kerning = Grid.Kerning;
			makeVideowall.CellStyle = CellStylePreset;
			makeVideowall.Duration = (float)Duration;
			makeVideowall.CellSizeAlign = CellSizeAlign;
			makeVideowall.SafeArea = SafeArea;
			// Only the presets for the chosen mode are sent. Full sends one preset, InOut sends
			// two presets plus both durations, and None sends no effect.
			switch (EffectAs) {
				case EffectType.Full:
					makeVideowall.FullEffectPreset = FullEffectPreset;
					break;
				case EffectType.InOut:
					makeVideowall.InEffectPreset = InEffectPreset;
					makeVideowall.OutEffectPreset = OutEffectPreset;
					makeVideowall.InEffectDuration = (float)InEffectDuration;
					makeVideowall.OutEffectDuration = (float)OutEffectDuration;
					break;
				default:
					break;
			}
			foreach (VideoWallCell cell in Grid.Cells) {
				// Every cell receives the complete texture and mask name lists and the grid pixel
				// sizes; those lists may be null.
				makeVideowall.AddCell(cell, TextureFileNames, MaskFileNames, Grid.PixelSizes);
			}

			makeVideowall.SendAndDispose(this.WindowManager);
		}

		#endregion


		#region preview wall

		/// <summary>
		/// An empty or missing grid never counts as filled. With an effect selected, cells alone
		/// are enough; with EffectType.None, at least one texture file is also needed.
		/// </summary>
		private bool CheckVideoWallFilled() {
			if (Grid == null || Grid.Cells == null || Grid.Cells.Count == 0) {
				return false;
			}
			if (EffectAs != EffectType.None) {
				return true;
			}
			if (TextureFileNames == null || TextureFileNames.Count == 0) {
				return false;
			}
			return true;
		}

		public melveLiaIntuiUiV1.IImageValueProvider	MakeLocatorPreviewImageProvider() {
			melveLiaIntuiUiV1.IImageValueProvider prvw = null;

			// If the wall is not filled, DataChangeCount is kept, so the pending rebuild happens
			// on the first call after the wall is filled.
			if (this.WindowManager != null && CheckVideoWallFilled() == true) {
				if (DataChangeCount > 0) {
					using (new ComponentFactory.Krypton.Toolkit.WaitCursorSpan()) {
						AbortPreview();

						// The old preview project is always destroyed before a rebuild. A new one
						// is set up only when cells exist, and CreateVideoWall then builds the
						// wall inside it.
						this.WindowManager.DestroyParenthesis();
						if (PreviewPossible == true) {
							this.WindowManager.SetupParenthesis();
							CreateVideoWall();
						}
					}
					// After this reset, calls with no new changes reuse the existing preview
					// project.
					DataChangeCount = 0;
				}

				if (PreviewPossible == true) {
					// Returns null when there is no WindowManager, the wall is not filled, or the
					// grid has no cells.
					prvw = this.WindowManager.ProjectLocatorImageValueProvider();
				}
			}
			
			return prvw;
		}

		/// <summary>
		/// Close the preview project which is running in parallel (last one before finish)
		/// </summary>
		public void CloseVideoWallPreview() {
			if (this.WindowManager != null) {
				// The running preview is aborted before its project is destroyed.
				AbortPreview();
				this.WindowManager.DestroyParenthesis();
			}
		}

		/// <summary>
		/// While the VideoWallWizard is running, this method closes the preview project
		/// and opens a locator view running a new preview project which displays the 
		/// current settings of the VideoWallWizard.
		/// </summary>
		public void UpdateVideoWallPreview(bool changedValues) {
			if (changedValues == true) {
				DataChangeCount++;
			}

			UpdatePreviewStatus();
			UpdateStatus();
			OpenPreview();
		}

		private bool PreviewPossible {
			// Checks only for grid cells. MakeLocatorPreviewImageProvider additionally requires
			// CheckVideoWallFilled before it returns a provider.
			get { return Grid != null && Grid.Cells.Count > 0; }
		}

		private void UpdatePreviewStatus() {
			if (Preview != null) {
				Preview.Enabled = PreviewPossible;
			}
		}

		private void AbortPreview() {
			if (Preview != null) {
				Preview.Abort();
			}
		}

		/// <summary>
		/// Closes the preview, whereas AbortPreview only stops the one currently running.
		/// </summary>
		public override void ClosePreview() {
			if (Preview != null) {
				Preview.Close();
			}
		}

		private void OpenPreview() {
			if (Preview != null) {
				Preview.Open();
			}
		}
		#endregion
	}

}
