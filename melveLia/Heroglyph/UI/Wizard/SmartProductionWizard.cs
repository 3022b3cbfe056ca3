namespace melveLia.Heroglyph.UI.Wizard {
	using System;
	using System.Data;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.IO;
	using System.Windows.Forms;
	using melveLia.UI;
	using melveLia.UI.Controls;
	using melveLia.UI.KryptonWizard;
	using melveLia.Heroglyph.UI.Productions;
	using melveLia.Heroglyph.UI.Components;
	using melveLiaIntuiUiV1;
	using System.Collections.Generic;
	using ComponentFactory.Krypton.Toolkit;
	using System.Runtime.Serialization.Formatters.Binary;

	public class SmartProductionWizard : WizardComponent, IWindowManagerRef {

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		#pragma warning disable 169
		private System.ComponentModel.IContainer components;
		#pragma warning restore 169

		/// <summary>
		/// Static, so the setting is shared by every wizard instance. When true, OnFinished stores
		/// the production definitions in the project env and OnStart restores them.
		/// </summary>
		public static bool Serialize = false;

		/// <summary>
		/// Static and shared. When true, CreateProduction discards the current project before
		/// building the timeline.
		/// </summary>
		public static bool ForceNewProject = false;

		/// <summary>
		/// Access to the global HeroglyphUI03 WindowManager class
		/// </summary>
		private WindowManager mWindowManager = null;

		/// <summary>
		/// Collects all image file names
		/// </summary>
		private ImageListViewControl.ImageCollection mImageCollection = null;

		/// <summary>
		/// Reference to the preview controller which is used by the CoreView class
		/// to show a live preview of the effect which will be created while the user
		/// changes the properties of the effect.
		/// </summary>
		private WizardPreview mPreview = null;

		/// <summary>
		/// Counts setting changes since the last preview rebuild. MakeLocatorPreviewImageProvider
		/// rebuilds only when this is above zero, then resets it.
		/// </summary>
		private int DataChangeCount = 0;

		private EventHandler mDeletePreviewResources = null;


		public SmartProductionWizard() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Drops the preview and every DeletePreviewResources subscriber once the component is
			// disposed.
			this.Disposed += new EventHandler(SmartProductionWizard_Disposed);
		}

		/// <summary>
		/// Required for Designer support.
		/// </summary>
		/// <param name="container"></param>
		public SmartProductionWizard(IContainer container) {
			container.Add(this);
			InitializeComponent();

			this.Disposed += new EventHandler(SmartProductionWizard_Disposed);
		}

		private void SmartProductionWizard_Disposed(object sender, EventArgs e) {
			this.Disposed -= new EventHandler(SmartProductionWizard_Disposed);
			Preview = null;
			mDeletePreviewResources = null;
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
		}
		#endregion

		#region global events

		/// <summary>
		/// This event is fired when the preview resources should be deleted. It happens after the preview
		/// animation has switched to another production. And the images, contained in each production,
		/// are no longer needed.
		/// </summary>
		public event EventHandler	DeletePreviewResources { add { mDeletePreviewResources += value; } remove { mDeletePreviewResources -= value; } }
		public virtual void OnDeletePreviewResources(EventArgs e) {
			if (mDeletePreviewResources != null) {
				mDeletePreviewResources(this, e);
			}
		}
		#endregion

		#region gear specific

		/// <summary>
		/// The production which will receive the animated results
		/// </summary>
		[Category("Linking")]
		public Production Production {
			get { return mProduction; }
			set { mProduction = value; }
		}
		private Production mProduction = null;

		/// <summary>
		/// The gear component which supplies the effect wizard with the production effect presets
		/// </summary>
		[Category("Linking")]
		public ProductionGearComponent ProductionGear {
			get { return mProductionGear; }
			set { mProductionGear = value; }
		}
		private ProductionGearComponent mProductionGear = null;
		#endregion


		/// <summary>
		/// Reference to the preview controller which is used by the CoreView class
		/// to show a live preview of the effect which will be created while the user
		/// changes the properties of the effect.
		/// </summary>
		public WizardPreview Preview {
			get { return mPreview; }
			set { mPreview = value; }
		}
		
		#region configuration properties
		
		internal class EnvData {
			public string Folder;

			public EnvData() {
				// The default folder is the user's pictures folder until LoadEnv finds a stored
				// "Folder" value.
				Folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
				Reset();
			}

			public void Reset() {
			}
		}
		private EnvData mEnv = new EnvData();
		internal EnvData Env { get { return mEnv; } }
		#endregion

		#region properties

		
		[Browsable(false)]
		public WindowManager WindowManager {
			get { return mWindowManager; }
			set { mWindowManager = value; }
		}
		#endregion

		#region app-env

		/// <summary>
		/// Requires WindowManager. Creates the "SmartProductionWizard" subdirectory on first use,
		/// and the caller must dispose the returned value.
		/// </summary>
		private IGenomeValue GetEnvStore() {
			IGenomeValue value = this.WindowManager.AppEnvValue;
			value.MakeDir("SmartProductionWizard");
			return value.GetValue("SmartProductionWizard");
		}

		/// <summary>
		/// A missing "Folder" key keeps the current folder. Errors go to WindowManager.HandleError
		/// instead of propagating.
		/// </summary>
		internal void LoadEnv() {
			try {
				IGenomeValue value = GetEnvStore();
				if (value.Exists("Folder")) {
					this.Env.Folder = value.ReadString("Folder");
				}
				value.Dispose();
			} 
			catch (Exception error) {
				WindowManager.HandleError(error);
			}
		}

		/// <summary>
		/// Has no error handling, so failures reach OnCanceled or OnFinished.
		/// </summary>
		internal void SaveEnv() {
			IGenomeValue value = this.GetEnvStore();
			value.SetString("Folder", this.Env.Folder);
			value.Dispose();
		}

		internal void ResetEnv() {
			Env.Reset();

			// update of effect preview in locator
			this.UpdateProductionPreview(true);
		}
		#endregion

		#region logic
		

		/// <summary>
		/// Handles the wizard navigation status
		/// </summary>
		private void UpdateStatus() {
			// Pages must be visited in order until at least one image is present. After that the
			// user may jump between pages.
			Navigation.StrictOrderNavigation = !(mImageCollection != null && mImageCollection.Count > 0);
		}

		private void CreateProduction() {
			if (this.ProductionGear != null) {
				if (ForceNewProject == true) {
					this.WindowManager.DiscardProject();
				}

				ProductionGear.MakeTimeline();
			}
		}

		/// <summary>
		/// Each result product stores its preset as a position in ProjectPresets, because the
		/// presets are written once in their own list. For example, the third preset gives index 2,
		/// and a preset not in the list gives -1.
		/// </summary>
		private void SerializeResultProducts() {
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			MemoryStream memoryStream = new MemoryStream();

			foreach (ResultProject resultProject in Production.ResultProducts) {
				resultProject.PresetSerializeIndex = Production.ProjectPresets.IndexOf(resultProject.Preset);
				resultProject.Preset = null;
			}

			// This write order is the contract. DeserializeResultProducts reads the same four
			// objects in the same order.
			binaryFormatter.Serialize(memoryStream, Production.ProjectPresets);
			binaryFormatter.Serialize(memoryStream, Production.Behaviors);
			binaryFormatter.Serialize(memoryStream, Production.Stocks);
			binaryFormatter.Serialize(memoryStream, Production.ResultProducts);

			byte[] array = memoryStream.ToArray();
			// The env store holds strings, so the bytes are kept as Base64.
			string text = Convert.ToBase64String(array);

			this.WindowManager.PrjEnvValue.SetString("ProductionResultProductsData", text);
		}

		private void DeserializeResultProducts() {
			try {
				if (WindowManager.PrjEnvValue.Exists("ProductionResultProductsData")) {
					string text = WindowManager.PrjEnvValue.ReadString("ProductionResultProductsData");

					byte[] array = Convert.FromBase64String(text);
					BinaryFormatter binaryFormatter = new BinaryFormatter();
					MemoryStream stream = new MemoryStream(array);

					// Type resolution during reading goes through DeserializeBinder.
					binaryFormatter.Binder = new DeserializeBinder();

					PresetProjectCollection presetProjects = (PresetProjectCollection)(binaryFormatter.Deserialize(stream));
					BehaviorCollection behaviors = (BehaviorCollection)(binaryFormatter.Deserialize(stream));
					StockCollection stocks = (StockCollection)(binaryFormatter.Deserialize(stream));
					ResultProjectCollection resultProjects = (ResultProjectCollection)(binaryFormatter.Deserialize(stream));

					// Stocks are replaced even when the stored preset list is empty. Everything
					// below is replaced only when at least one preset exists.
					Production.Stocks.Clear();
					Production.Stocks.AddRange(stocks);

					if (presetProjects.Count > 0) {
						foreach (ResultProject rstPrj in resultProjects) {
							// An index of -1, meaning the preset was not in the list when saved,
							// falls back to the first preset.
							if (rstPrj.PresetSerializeIndex < 0) {
								rstPrj.Preset = presetProjects[0];
							}
							else {
								rstPrj.Preset = presetProjects[rstPrj.PresetSerializeIndex];
							}
							// make sure that all the stocks are available
							Production.Stocks.AddRange(rstPrj.Stocks);
						}

						Production.Behaviors.Clear();
						Production.Behaviors.AddRange(behaviors);

						Production.ProjectPresets.Clear();
						Production.ProjectPresets.AddRange(presetProjects);

						Production.ResultProducts.Clear();
						Production.ResultProducts.AddRange(resultProjects);

						Production.OnDefinitionsChanged(System.EventArgs.Empty);

						ProductionGear.SelectedPreset = resultProjects[0].Preset;

					}
				}
			}
			catch (Exception error) {
				// Any failure is shown in a message box, including bad Base64 or a type that does
				// not match the cast. This includes failures from the Production replacement steps
				// above.
				MessageBox.Show(error.Message);
			}
		}
		#endregion



		#region direct override callbacks

		public override void OnCanceled(EventArgs e) {
			if (this.WindowManager != null) {
				this.CloseProductionPreview();
				this.SaveEnv();
			}

			base.OnCanceled(e);
		}
		
		/// <summary>
		/// The preview is closed first, which destroys the preview parenthesis, so CreateProduction
		/// then runs outside it.
		/// </summary>
		public override void OnFinished(EventArgs e) {
			if (this.WindowManager != null) {
				this.CloseProductionPreview();
				this.SaveEnv();
			}
			
			this.CreateProduction();

			// Serializes after CreateProduction, so the stored data reflects the finished
			// production.
			if (Serialize == true && Production != null && this.WindowManager != null) {
				SerializeResultProducts();
			}
			
			base.OnFinished(e);
			Feedback.Successful();
		}
		
		public override void OnStart(EventArgs e) {
			base.OnStart(e);

			if (this.WindowManager != null && Navigation != null) {
				// The default project comes first, so restored definitions and the preview start
				// from it.
				this.WindowManager.DefaultProject();

				if (Serialize == true && Production != null) {
					DeserializeResultProducts();
				}

				LoadEnv();
				
				this.UpdatePreviewStatus();
				EditMode.ActivateMode(this.WindowManager, EditMode.Modes.Animate);
			
				Navigation.FinishButtonText = this.WindowManager.LocalizedText(EnumTxt.Insert);
				Navigation.BackButtonText = this.WindowManager.LocalizedText(EnumTxt.Back);
				Navigation.NextButtonText = this.WindowManager.LocalizedText(EnumTxt.Next);
				Navigation.CancelButtonText = this.WindowManager.LocalizedText(EnumTxt.Cancel);
			}
		}

		/// <summary>
		/// Page changes refresh the preview without counting a change, so an unchanged preview is
		/// not rebuilt.
		/// </summary>
		public override void OnActivePageChanged(EventArgs e) {
			base.OnActivePageChanged(e);
			this.UpdateProductionPreview(false);
		}

		#endregion

		/// <summary>
		/// Only stores the collection. PreviewPossible and the navigation rule are re-evaluated the
		/// next time UpdateProductionPreview runs.
		/// </summary>
		public void ImagesFrom(ImageListViewControl.ImageCollection images) {
			mImageCollection = images;
		}
		public ImageListViewControl.ImageCollection ImageCollection {
			get { return mImageCollection; }
		}


		//
		// preview the production, produced by the current settings
		//


		/// <summary>
		/// Rebuilds the preview project if the settings changed and returns the image provider
		/// of the locator view
		/// </summary>
		public IImageValueProvider	MakeLocatorPreviewImageProvider() {
			// Returns null without a WindowManager or without images. A rebuild tears down the
			// parenthesis and creates a new one only when a preview is possible.
			IImageValueProvider prvw = null;

			if (this.WindowManager != null) {
				if (this.DataChangeCount > 0) {
					using (new WaitCursorSpan()) {
						this.AbortPreview();

						this.WindowManager.DestroyParenthesis();
						if (this.PreviewPossible == true) {
							this.WindowManager.SetupParenthesis();
							this.CreateProduction();
						}
					}
					// Reset even when no preview could be built, so an empty collection does not
					// trigger repeated teardown.
					this.DataChangeCount = 0;
				}

				if (this.PreviewPossible == true) {
					prvw = this.WindowManager.ProjectLocatorImageValueProvider();
				}
			}
			
			return prvw;
		}
		
		/// <summary>
		/// Close the preview project which is running in parallel (last one before finish)
		/// </summary>
		public void CloseProductionPreview() {
			if (this.WindowManager != null) {
				// The animation is stopped before DeletePreviewResources fires, so handlers free
				// images that are no longer shown.
				this.AbortPreview();

				this.OnDeletePreviewResources(EventArgs.Empty);
				this.WindowManager.DestroyParenthesis();
			}
		}
		
		/// <summary>
		/// While the effect wizard is running, this method closes the preview project
		/// and opens a locator view running a new preview project which displays the 
		/// current settings of the effect wizard.
		/// </summary>
		public void UpdateProductionPreview(bool changedValues) {
			// For example, three edits raise the count to 3, but the next provider request
			// rebuilds only once.
			if (changedValues == true) {
				this.DataChangeCount++;
			}
			
			this.UpdatePreviewStatus();
			this.UpdateStatus();
			this.OpenPreview();
		}
		
		private bool PreviewPossible { 
			// A preview needs at least one image.
			get { return mImageCollection != null && mImageCollection.Count > 0; }
		}
		
		private void UpdatePreviewStatus() {
			if (Preview != null) {
				Preview.Enabled = this.PreviewPossible;
			}
		}

		private void AbortPreview() {
			if (Preview != null) {
				Preview.Abort();
			}
		}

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

	}
}
