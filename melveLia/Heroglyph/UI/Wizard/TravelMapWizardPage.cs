/*
 * A wizard page for choosing the travel wizard's map image, through a file dialog, a double-click
 * on the canvas, or a file dropped onto the canvas. OnActivated stores the navigation object,
 * sizes the canvas display to the wizard's resolution, shows the current map image and subscribes
 * to the wizard's RouteChanged event. OnDeactivated removes that subscription. A chosen file must
 * pass LoadableImage.IsFileLoadable; it then becomes Wizard.Map.Texture.FileName and a route
 * preview is requested. The skip button shows only while the wizard has no map image.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using melveLia.UI;
using melveLia.UI.FacileCanvas;
using melveLia.UI.FacileCanvas.Displays;
using melveLia.UI.FacileCanvas.Gadgets;
using melveLia.UI.KryptonWizard;

namespace melveLia.Heroglyph.UI.Wizard
{
	public class TravelMapWizardPage : UserControl, IPage
	{
		/// <summary>
		/// Starts at 1 so that the SelectedIndexChanged raised while the constructor fills and
		/// selects the combo box skips UpdateMap and UpdatePreview. The constructor sets it to 0 as
		/// its last step.
		/// </summary>
		private int DisableNotifyCount = 1;

        // wizard
        private TravelWizard mWizard = null;
        private INavigation Navigation = null;
		private PageNavigationStatus mNavigationStatus = new PageNavigationStatus();

		/// <summary>
		/// Items shown in the alignment combo box. They are built before InitializeComponent, and
		/// Localize later renames them in place.
		/// </summary>
		private CellSizeAlignItem[] CellSizeAlignItems;

		private System.ComponentModel.IContainer components = null;
		private melveLia.UI.FacileCanvas.GUI.FacileCanvas facileCanvas;
		private KryptonButton openButton;
		private AutoFitDisplay autoFitDisplay;
		private ImageGadget imageGadget;
		private BackgroundGadget backgroundGadget;
		private OpenFileDialog openFileDialog;
		private TextGadget dropTextGadget;
		private KryptonSplitContainer rootSplitContainer;
		private TableLayoutPanel tableLayoutPanel;
		private KryptonGroupBox textureAlignGroupBox;
		private TableLayoutPanel textureAlignTableLayoutPanel2;
		private KryptonComboBox textureMaskAlignComboBox;
		private CheckBox textureAlignSafeAreaCheckBox;
		private KryptonButton skipMapButton;

		public TravelMapWizardPage()
		{
            // Only Fit and Fill are offered. The CellSizeAlign getter falls back to Stretch, which
            // is not in this list, when nothing is selected.
            CellSizeAlignItems = new CellSizeAlignItem[]
			{
				new CellSizeAlignItem(CellSizeAlignMode.Fit),
                new CellSizeAlignItem(CellSizeAlignMode.Fill)
			};

			InitializeComponent();

            Disposed += TravelMapWizardPage_Disposed;

            textureMaskAlignComboBox.Items.AddRange(CellSizeAlignItems);
            textureMaskAlignComboBox.DisplayMember = "Name";
			// Selecting Fit raises SelectedIndexChanged, which is ignored here because
			// DisableNotifyCount is still 1.
			CellSizeAlign = CellSizeAlignMode.Fit;

            openFileDialog.Filter = Definition.DialogFilter_Images;

            autoFitDisplay.Gadgets.Add(backgroundGadget);
            autoFitDisplay.Gadgets.Add(imageGadget);
            autoFitDisplay.Gadgets.Add(dropTextGadget);
            facileCanvas.Displays.Add(autoFitDisplay);

            DisableNotifyCount = 0;
		}

		/// <summary>
		/// Clears Navigation and unhooks this handler. The RouteChanged subscription is removed
		/// only in OnDeactivated.
		/// </summary>
		private void TravelMapWizardPage_Disposed(object sender, EventArgs e)
		{
			Disposed -= TravelMapWizardPage_Disposed;
			Navigation = null;
		}

		/// <summary>
		/// Null when the page is not hosted in a KryptonPage. PageTitle then reads "" and ignores
		/// writes.
		/// </summary>
		private KryptonPage KryptonPage
		{
			get { return Parent as KryptonPage; }
		}

		[Category("Wizard")]
		public TravelWizard Wizard { get { return mWizard; } set { mWizard = value; } }

		[TypeConverter(typeof(ExpandableObjectConverter)), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Wizard")]
		public PageNavigationStatus PageNavigationStatus
		{
			get { return mNavigationStatus; }
		}
        
		[Category("Wizard")]
        public string PageTitle
        { 
			get 
			{
				var kp = KryptonPage;
				if (kp != null)
				{
					return kp.TextTitle;
				}
				return "";
			} 
			set 
			{
				var kp = KryptonPage;
				if (kp != null)
				{
					kp.TextTitle = value;
				}
			} 
		}

		private void Localize()
		{
            // Called only from Load, and only once Wizard and Wizard.WindowManager are set. The
            // WindowManager property used below returns that same object.
            skipMapButton.Text = Wizard.WindowManager.LocalizedText(EnumTxt.Travel_SkipMap);

			dropTextGadget.Text = Wizard.WindowManager.LocalizedText(EnumTxt.Travel_DropHere);
			openButton.Values.Text = Wizard.WindowManager.LocalizedText(EnumTxt.Travel_LoadBgImage);
			
			textureAlignGroupBox.Values.Heading = WindowManager.LocalizedText(EnumTxt.VideoWall_Heading_Align);
			textureAlignSafeAreaCheckBox.Text = WindowManager.LocalizedLabelText(EnumOptions.BlockAlignSafeArea);
            
            // The combo box shows each item's Name through DisplayMember, so these assignments
            // change its visible text.
            foreach (CellSizeAlignItem alignItem in CellSizeAlignItems)
			{
				alignItem.Name = WindowManager.LocalizedText(alignItem.Mode);
			}
		}

		/// <summary>
		/// UpdateDisplay runs before UpdateMap so the display size is set before the image gadget
		/// is resized. Each activation adds the RouteChanged handler again, so every activation
		/// must be paired with OnDeactivated.
		/// </summary>
		public void OnActivated(INavigation navi)
		{
			Navigation = navi;
			UpdateDisplay();
            UpdateMap();
            if (Wizard != null)
            {
                Wizard.RouteChanged += Wizard_RouteChanged;
            }
		}

		public void OnDeactivated(INavigation navi)
		{
            if (Wizard != null)
            {
                Wizard.RouteChanged -= Wizard_RouteChanged;
            }
            Navigation = null;
		}

		/// <summary>
		/// Always reports success, and Undo does nothing. The page writes its result into
		/// Wizard.Map.Texture as soon as an image is loaded.
		/// </summary>
		public bool Apply()
		{
			return true;
		}

		public void Undo()
		{
		}

        public WindowManager WindowManager
        {
            get { return Wizard != null ? Wizard.WindowManager : null; }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CellSizeAlignMode CellSizeAlign
		{
			get 
			{ 
				var item = SelectedCellSizeAlignItem;
				// Returns Stretch when the combo box has no selection.
				return item != null ? item.Mode : CellSizeAlignMode.Stretch; 
			}
			set
			{
				// If no item has the requested mode, the selection is left unchanged. For example,
				// assigning Stretch keeps the current item.
				foreach (CellSizeAlignItem item in CellSizeAlignItems)
				{
					if (item.Mode == value)
					{
						SelectedCellSizeAlignItem = item;
						break;
					}
				}
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool SafeArea { get { return textureAlignSafeAreaCheckBox.Checked; } set { textureAlignSafeAreaCheckBox.Checked = value; } }

		private CellSizeAlignItem SelectedCellSizeAlignItem
		{
			get 
			{
				return (CellSizeAlignItem)textureMaskAlignComboBox.SelectedItem;
			}
			set
			{
				textureMaskAlignComboBox.SelectedItem = value;			
			}
		}

		bool IPage.Visible
		{
			get
			{
				return Visible;
			}
			set
			{
				Visible = value;
			}
		}

		private void Wizard_RouteChanged(object sender, EventArgs e)
		{
			UpdateMap();
		}

		/// <summary>
		/// With no Wizard or WindowManager the skip button is shown and the gadget is left
		/// untouched. With a null MapImage, NormalImage is cleared but Size keeps its old value.
		/// </summary>
		private void UpdateMap()
		{
			var showSkipButton = true;
			if (Wizard != null && WindowManager != null)
			{
				var texBgImage = Wizard.MapImage;

				imageGadget.Anchor		= AnchorStyles.Top | AnchorStyles.Left;
				imageGadget.ConstantSize= false;
				imageGadget.NormalImage = texBgImage;
				if (texBgImage != null)
				{
					showSkipButton = false;
					// The image is anchored top-left and given the full resolution, so it matches
					// autoFitDisplay, whose origin is (0,0). For example, a 1920x1080 resolution
					// gives a 1920x1080 gadget.
					imageGadget.Size = Wizard.RGvsResolution;
				}
            }
			skipMapButton.Visible = showSkipButton;
		}

		private void UpdateDisplay()
		{
			if (Wizard != null)
			{
				// Canvas is always in pixel sizes.
				autoFitDisplay.Origin = new System.Drawing.PointF(0, 0);
                // The drop text is then placed at half the width and height. For 1920x1080 that is
                // (960, 540).
                autoFitDisplay.Size = Wizard.RGvsResolution;

				// Adjust offset drop text
				dropTextGadget.Location = new System.Drawing.PointF(autoFitDisplay.Size.Width / 2, autoFitDisplay.Size.Height / 2);
			}
		}

        /// <summary>
        /// Only this path calls PerformWizardNext; a drop onto the canvas leaves the page open.
        /// Cancelling the dialog does nothing, and a file that fails the check triggers
        /// Feedback.Failure.
        /// </summary>
        private void ImageOpenDialog()
		{
			if (Wizard != null && WindowManager != null)
			{
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					using (new WaitCursorSpan())
					{
						if (LoadableImage.IsFileLoadable(WindowManager, openFileDialog.FileName))
						{
                            Wizard.Map.Texture.FileName = openFileDialog.FileName;
                            Wizard.UpdateRoutePreview(true);
							Wizard.PerformWizardNext();
						}
						else
						{
							Feedback.Failure();
						}
					}
				}
			}
		}

		/// <summary>
		/// Refreshes the preview only when a texture file name is already set.
		/// </summary>
		private void UpdatePreview()
		{
			if (Wizard != null)
			{
				if (!String.IsNullOrEmpty(Wizard.Map.Texture.FileName))
				{
					Wizard.UpdateRoutePreview(true);	
				}
			}
		}

		private void TravelMapWizardPage_Load(object sender, EventArgs e)
		{
			if (Wizard != null && !DesignMode && Wizard.WindowManager != null)
			{
				Localize();
			}
		}
		
		private void openButton_Click(object sender, EventArgs e)
		{
            ImageOpenDialog();		
		}

		private void facileCanvas_DoubleClick(object sender, EventArgs e)
		{
			ImageOpenDialog();
		}
		
		private void skipMapButton_Click(object sender, EventArgs e)
		{
			if (Wizard != null)
			{
				Wizard.PerformWizardNext();
			}
		}
		
		/// <summary>
		/// Uses only the first dropped file and ignores the rest. A file that fails the check is
		/// dropped silently, without Feedback.Failure.
		/// </summary>
		private void facileCanvas_DragDrop(object sender, DragEventArgs e)
		{
			var iDataObject = e.Data as DataObject;
			if (iDataObject != null && WindowManager != null && iDataObject.ContainsFileDropList())
			{
				using (new WaitCursorSpan())
				{
					var files = iDataObject.GetFileDropList();
					if (files.Count > 0)
					{
						if (LoadableImage.IsFileLoadable(WindowManager, files[0]))
						{
                            Wizard.Map.Texture.FileName = files[0];
                            Wizard.UpdateRoutePreview(true);
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets Move only when the first file passes the same check used on drop. Otherwise the
		/// effect is left as received.
		/// </summary>
		private void facileCanvas_DragEnter(object sender, DragEventArgs e)
		{
			var iDataObject = e.Data as DataObject;
			if (iDataObject != null && WindowManager != null && iDataObject.ContainsFileDropList())
			{
				using (new WaitCursorSpan())
				{
					var files = iDataObject.GetFileDropList();
					if (files.Count > 0)
					{
						if (LoadableImage.IsFileLoadable(WindowManager, files[0]))
						{
							e.Effect = DragDropEffects.Move;
						}
					}
                }
			}
		}
		
		/// <summary>
		/// The designer creates this check box hidden and the combo box disabled. Both handlers act
		/// only when DisableNotifyCount is 0.
		/// </summary>
		private void textureAlignSafeAreaCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (DisableNotifyCount == 0)
			{
				UpdateMap();
				UpdatePreview();
			}
		}

		private void textureMaskAlignComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (DisableNotifyCount == 0)
			{
				UpdateMap();
				UpdatePreview();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a split container whose right panel is fixed. The canvas sits on the left panel,
		/// and the right panel holds a table with the alignment group, the skip button and the open
		/// button. Several bounds, origins and offsets are read from the resource manager.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TravelMapWizardPage));
			this.openButton = new KryptonButton();
			this.openFileDialog = new OpenFileDialog();
			this.facileCanvas = new melveLia.UI.FacileCanvas.GUI.FacileCanvas();
			this.autoFitDisplay = new AutoFitDisplay();
			this.imageGadget = new ImageGadget();
			this.backgroundGadget = new BackgroundGadget();
			this.dropTextGadget = new TextGadget();
			this.rootSplitContainer = new KryptonSplitContainer();
			this.tableLayoutPanel = new TableLayoutPanel();
			this.textureAlignGroupBox = new KryptonGroupBox();
			this.textureAlignTableLayoutPanel2 = new TableLayoutPanel();
			this.textureMaskAlignComboBox = new KryptonComboBox();
			this.textureAlignSafeAreaCheckBox = new CheckBox();
			this.skipMapButton = new KryptonButton();
			((System.ComponentModel.ISupportInitialize)(this.rootSplitContainer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rootSplitContainer.Panel1)).BeginInit();
			this.rootSplitContainer.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rootSplitContainer.Panel2)).BeginInit();
			this.rootSplitContainer.Panel2.SuspendLayout();
			this.rootSplitContainer.SuspendLayout();
			this.tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textureAlignGroupBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textureAlignGroupBox.Panel)).BeginInit();
			this.textureAlignGroupBox.Panel.SuspendLayout();
			this.textureAlignGroupBox.SuspendLayout();
			this.textureAlignTableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textureMaskAlignComboBox)).BeginInit();
			this.SuspendLayout();
			// 
			// openButton
			// 
			this.openButton.Anchor = AnchorStyles.Top;
			this.openButton.AutoSize = true;
			this.openButton.CanFocus = false;
			this.openButton.Location = new System.Drawing.Point(82, 150);
			this.openButton.Margin = new Padding(3, 30, 3, 3);
			this.openButton.Name = "openButton";
			this.openButton.Size = new System.Drawing.Size(123, 29);
			this.openButton.StateCommon.Content.Padding = new Padding(15, 4, 15, 4);
			this.openButton.TabIndex = 0;
			this.openButton.Values.Image = melveLia.Heroglyph.UI.Properties.Resources.Images16;
			this.openButton.Values.Text = "Load Image...";
			this.openButton.Click += new EventHandler(this.openButton_Click);
			// 
			// openFileDialog
			// 
			this.openFileDialog.RestoreDirectory = true;
			// 
			// facileCanvas
			// 
			this.facileCanvas.AllowDrop = true;
			this.facileCanvas.Dock = DockStyle.Fill;
			this.facileCanvas.Location = new System.Drawing.Point(0, 0);
			this.facileCanvas.Name = "facileCanvas";
			this.facileCanvas.Size = new System.Drawing.Size(518, 446);
			this.facileCanvas.TabIndex = 0;
			this.facileCanvas.DoubleClick += new EventHandler(this.facileCanvas_DoubleClick);
			this.facileCanvas.DragDrop += new DragEventHandler(this.facileCanvas_DragDrop);
			this.facileCanvas.DragEnter += new DragEventHandler(this.facileCanvas_DragEnter);
			// 
			// autoFitDisplay
			// 
			this.autoFitDisplay.Bounds = ((System.Drawing.RectangleF)(resources.GetObject("autoFitDisplay.Bounds")));
			this.autoFitDisplay.Margin = new Padding(8);
			this.autoFitDisplay.Origin = ((System.Drawing.PointF)(resources.GetObject("autoFitDisplay.Origin")));
			this.autoFitDisplay.Size = new System.Drawing.SizeF(2F, 2F);
			this.autoFitDisplay.Text = null;
			this.autoFitDisplay.ZoomAspect = ((System.Drawing.PointF)(resources.GetObject("autoFitDisplay.ZoomAspect")));
			// 
			// imageGadget
			// 
			this.imageGadget.Anchor = AnchorStyles.None;
			this.imageGadget.Bounds = ((System.Drawing.RectangleF)(resources.GetObject("imageGadget.Bounds")));
			this.imageGadget.CheckedImage = null;
			this.imageGadget.ConstantSize = true;
			this.imageGadget.DisabledImage = null;
			this.imageGadget.HoverImage = null;
			this.imageGadget.NormalImage = null;
			this.imageGadget.Text = null;
			// 
			// backgroundGadget
			// 
			this.backgroundGadget.Bounds = ((System.Drawing.RectangleF)(resources.GetObject("backgroundGadget.Bounds")));
			this.backgroundGadget.CanvasColor = System.Drawing.Color.LightBlue;
			this.backgroundGadget.Outfield = true;
			this.backgroundGadget.OutfieldColor = System.Drawing.Color.Black;
			this.backgroundGadget.OutfieldColor2 = System.Drawing.Color.FromArgb(64, 64, 64);
			this.backgroundGadget.OutfieldHatch = true;
			this.backgroundGadget.OutfieldHatchStyle = System.Drawing.Drawing2D.HatchStyle.Weave;
			this.backgroundGadget.Text = null;
			// 
			// dropTextGadget
			// 
			this.dropTextGadget.Anchor = AnchorStyles.None;
			this.dropTextGadget.BackgroundHatchStyle = System.Drawing.Drawing2D.HatchStyle.Cross;
			this.dropTextGadget.Bounds = ((System.Drawing.RectangleF)(resources.GetObject("dropTextGadget.Bounds")));
			this.dropTextGadget.ConstantSize = true;
			this.dropTextGadget.Enabled = false;
			this.dropTextGadget.Knob = KnobType.None;
			this.dropTextGadget.MinSize = new System.Drawing.Size(0, 0);
			this.dropTextGadget.Orthogonal = false;
			this.dropTextGadget.Padding = new Padding(1);
			this.dropTextGadget.ShowBackground = false;
			this.dropTextGadget.ShowOutline = false;
			this.dropTextGadget.ShowText = true;
			this.dropTextGadget.SolidBackground = true;
			this.dropTextGadget.Style.Disabled.BackgroundColor = System.Drawing.Color.DarkGray;
			this.dropTextGadget.Style.Disabled.ForegroundColor = System.Drawing.Color.White;
			this.dropTextGadget.Style.Disabled.OutlineColor = System.Drawing.Color.LightGray;
			this.dropTextGadget.Style.Disabled.OutlineDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.dropTextGadget.Style.Disabled.OutlineSize = 0F;
			this.dropTextGadget.Style.Disabled.ShadowColor = System.Drawing.Color.DimGray;
			this.dropTextGadget.Style.Disabled.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
			this.dropTextGadget.Text = "Drop Map-Image here";
			this.dropTextGadget.TextOffset = ((System.Drawing.PointF)(resources.GetObject("dropTextGadget.TextOffset")));
			this.dropTextGadget.Type = TextType.Center;
			// 
			// rootSplitContainer
			// 
			this.rootSplitContainer.Cursor = Cursors.Default;
			this.rootSplitContainer.Dock = DockStyle.Fill;
			this.rootSplitContainer.FixedPanel = FixedPanel.Panel2;
			this.rootSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.rootSplitContainer.Name = "rootSplitContainer";
			// 
			// rootSplitContainer.Panel1
			// 
			this.rootSplitContainer.Panel1.Controls.Add(this.facileCanvas);
			// 
			// rootSplitContainer.Panel2
			// 
			this.rootSplitContainer.Panel2.Controls.Add(this.tableLayoutPanel);
			this.rootSplitContainer.Size = new System.Drawing.Size(810, 446);
			this.rootSplitContainer.SplitterDistance = 518;
			this.rootSplitContainer.TabIndex = 1;
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel.ColumnCount = 1;
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanel.Controls.Add(this.textureAlignGroupBox, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.skipMapButton, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.openButton, 0, 2);
			this.tableLayoutPanel.Dock = DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 3;
			this.tableLayoutPanel.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(287, 446);
			this.tableLayoutPanel.TabIndex = 7;
			// 
			// textureAlignGroupBox
			// 
			this.textureAlignGroupBox.AutoSize = true;
			this.textureAlignGroupBox.CaptionStyle = LabelStyle.TitleControl;
			this.textureAlignGroupBox.Dock = DockStyle.Fill;
			this.textureAlignGroupBox.GroupBackStyle = PaletteBackStyle.PanelClient;
			this.textureAlignGroupBox.Location = new System.Drawing.Point(8, 3);
			this.textureAlignGroupBox.Margin = new Padding(8, 3, 8, 3);
			this.textureAlignGroupBox.Name = "textureAlignGroupBox";
			// 
			// textureAlignGroupBox.Panel
			// 
			this.textureAlignGroupBox.Panel.Controls.Add(this.textureAlignTableLayoutPanel2);
			this.textureAlignGroupBox.Size = new System.Drawing.Size(271, 82);
			this.textureAlignGroupBox.TabIndex = 6;
			this.textureAlignGroupBox.Values.Heading = "Align:";
			// 
			// textureAlignTableLayoutPanel2
			// 
			this.textureAlignTableLayoutPanel2.AutoSize = true;
			this.textureAlignTableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.textureAlignTableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
			this.textureAlignTableLayoutPanel2.ColumnCount = 1;
			this.textureAlignTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
			this.textureAlignTableLayoutPanel2.Controls.Add(this.textureMaskAlignComboBox, 0, 0);
			this.textureAlignTableLayoutPanel2.Controls.Add(this.textureAlignSafeAreaCheckBox, 0, 1);
			this.textureAlignTableLayoutPanel2.Dock = DockStyle.Bottom;
			this.textureAlignTableLayoutPanel2.Location = new System.Drawing.Point(0, 2);
			this.textureAlignTableLayoutPanel2.Name = "textureAlignTableLayoutPanel2";
			this.textureAlignTableLayoutPanel2.RowCount = 3;
			this.textureAlignTableLayoutPanel2.RowStyles.Add(new RowStyle());
			this.textureAlignTableLayoutPanel2.RowStyles.Add(new RowStyle());
			this.textureAlignTableLayoutPanel2.RowStyles.Add(new RowStyle());
			this.textureAlignTableLayoutPanel2.Size = new System.Drawing.Size(267, 50);
			this.textureAlignTableLayoutPanel2.TabIndex = 2;
			// 
			// textureMaskAlignComboBox
			// 
			this.textureMaskAlignComboBox.AlwaysActive = false;
			this.textureMaskAlignComboBox.Dock = DockStyle.Fill;
			this.textureMaskAlignComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.textureMaskAlignComboBox.DropDownWidth = 185;
			this.textureMaskAlignComboBox.Enabled = false;
			this.textureMaskAlignComboBox.Location = new System.Drawing.Point(20, 3);
			this.textureMaskAlignComboBox.Margin = new Padding(20, 3, 3, 3);
			this.textureMaskAlignComboBox.Name = "textureMaskAlignComboBox";
			this.textureMaskAlignComboBox.Size = new System.Drawing.Size(244, 21);
			this.textureMaskAlignComboBox.TabIndex = 4;
			this.textureMaskAlignComboBox.SelectedIndexChanged += new EventHandler(this.textureMaskAlignComboBox_SelectedIndexChanged);
			// 
			// textureAlignSafeAreaCheckBox
			// 
			this.textureAlignSafeAreaCheckBox.AutoSize = true;
			this.textureAlignSafeAreaCheckBox.ForeColor = System.Drawing.Color.White;
			this.textureAlignSafeAreaCheckBox.Location = new System.Drawing.Point(20, 30);
			this.textureAlignSafeAreaCheckBox.Margin = new Padding(20, 3, 3, 3);
			this.textureAlignSafeAreaCheckBox.Name = "textureAlignSafeAreaCheckBox";
			this.textureAlignSafeAreaCheckBox.Size = new System.Drawing.Size(73, 17);
			this.textureAlignSafeAreaCheckBox.TabIndex = 5;
			this.textureAlignSafeAreaCheckBox.Text = "Safe Area";
			this.textureAlignSafeAreaCheckBox.UseVisualStyleBackColor = true;
			this.textureAlignSafeAreaCheckBox.Visible = false;
			this.textureAlignSafeAreaCheckBox.CheckedChanged += new EventHandler(this.textureAlignSafeAreaCheckBox_CheckedChanged);
			// 
			// skipMapButton
			// 
			this.skipMapButton.Anchor = AnchorStyles.Top;
			this.skipMapButton.AutoSize = true;
			this.skipMapButton.ButtonStyle = ButtonStyle.NavigatorMini;
			this.skipMapButton.CanFocus = false;
			this.skipMapButton.Location = new System.Drawing.Point(106, 98);
			this.skipMapButton.Margin = new Padding(3, 10, 3, 3);
			this.skipMapButton.Name = "skipMapButton";
			this.skipMapButton.Size = new System.Drawing.Size(74, 19);
			this.skipMapButton.TabIndex = 7;
			this.skipMapButton.Values.Text = "Without Map";
			this.skipMapButton.Click += new EventHandler(this.skipMapButton_Click);
			// 
			// TravelMapWizardPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.rootSplitContainer);
			this.Name = "TravelMapWizardPage";
			this.Size = new System.Drawing.Size(810, 446);
			this.Load += new EventHandler(this.TravelMapWizardPage_Load);
			((System.ComponentModel.ISupportInitialize)(this.rootSplitContainer.Panel1)).EndInit();
			this.rootSplitContainer.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rootSplitContainer.Panel2)).EndInit();
			this.rootSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rootSplitContainer)).EndInit();
			this.rootSplitContainer.ResumeLayout(false);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textureAlignGroupBox.Panel)).EndInit();
			this.textureAlignGroupBox.Panel.ResumeLayout(false);
			this.textureAlignGroupBox.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textureAlignGroupBox)).EndInit();
			this.textureAlignGroupBox.ResumeLayout(false);
			this.textureAlignTableLayoutPanel2.ResumeLayout(false);
			this.textureAlignTableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textureMaskAlignComboBox)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Pairs an alignment mode with the text shown for it. The text starts as the enum's
		/// ToString and is replaced by Localize.
		/// </summary>
		private class CellSizeAlignItem
		{
			public CellSizeAlignMode Mode;

			public string Name
			{
				get;
				set;
			}

			public CellSizeAlignItem(CellSizeAlignMode m)
			{
				Mode = m;
				Name = m.ToString();
			}
		}
	}
}
