namespace melveLia.UI.Controls
{
	partial class VideoWallPageControl
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoWallPageControl));
			this.videoWallPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.videoWallControl = new VideoWallControl();
			this.kryptonSplitContainer = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
			this.optionNavigator = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
			this.texturePage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.texturePageLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.textureAlignGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
			this.textureAlignTableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.alignCellRadioButton = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.alignBlockRadioButton = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.alignRowRadioButton = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.alignColumnRadioButton = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.textureAlignTableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.kryptonBorderEdge1 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
			this.textureMaskAlignComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.textureAlignSafeAreaCheckBox = new System.Windows.Forms.CheckBox();
			this.textureOptionGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
			this.textureOptionTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.visibleCellCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.loadTextureButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.stylePage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.styleGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
			this.styleDropButton = new ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton();
			this.animPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.animTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.animDurationGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
			this.durationSekundenLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.animDurationNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
			this.effectGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
			this.effectTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.effectIOGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
			this.effectInLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.effectOutSekundenLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.effectOutPresetDropButton = new ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton();
			this.effectInSekundenLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.effectOutDurationNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
			this.effectInDurationNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
			this.effectOutLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.effectInPresetDropButton = new ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton();
			this.effectNoneRadioButton = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.effectRangeRadioButton = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.effectFullGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
			this.effectRangeFxLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.effectRangePresetDropButton = new ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton();
			this.effectInOutRadioButton = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.kryptonGroup1 = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.kryptonRadioButton1 = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.kryptonRadioButton2 = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.kryptonRadioButton3 = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.kryptonRadioButton4 = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.kryptonCheckBox1 = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.kryptonButton1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.kryptonRadioButton5 = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.kryptonRadioButton6 = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.kryptonImageSelectDropButton1 = new ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.stylePresetDropButtonGear = new melveLia.Heroglyph.UI.Components.PresetDropButtonGearComponent(this.components);
			this.windowManagerComponent = new melveLia.Heroglyph.UI.Components.WindowManagerComponent(this.components);
			this.FXPresetDropButtonGear = new melveLia.Heroglyph.UI.Components.PresetDropButtonGearComponent(this.components);
			this.InEffectPresetDropButtonGear = new melveLia.Heroglyph.UI.Components.PresetDropButtonGearComponent(this.components);
			this.OutEffectPresetDropButtonGear = new melveLia.Heroglyph.UI.Components.PresetDropButtonGearComponent(this.components);
			((System.ComponentModel.ISupportInitialize)(this.videoWallPanel)).BeginInit();
			this.videoWallPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer.Panel1)).BeginInit();
			this.kryptonSplitContainer.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer.Panel2)).BeginInit();
			this.kryptonSplitContainer.Panel2.SuspendLayout();
			this.kryptonSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.optionNavigator)).BeginInit();
			this.optionNavigator.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.texturePage)).BeginInit();
			this.texturePage.SuspendLayout();
			this.texturePageLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textureAlignGroupBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textureAlignGroupBox.Panel)).BeginInit();
			this.textureAlignGroupBox.Panel.SuspendLayout();
			this.textureAlignGroupBox.SuspendLayout();
			this.textureAlignTableLayoutPanel1.SuspendLayout();
			this.textureAlignTableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textureMaskAlignComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textureOptionGroupBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textureOptionGroupBox.Panel)).BeginInit();
			this.textureOptionGroupBox.Panel.SuspendLayout();
			this.textureOptionGroupBox.SuspendLayout();
			this.textureOptionTableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.stylePage)).BeginInit();
			this.stylePage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.styleGroupBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleGroupBox.Panel)).BeginInit();
			this.styleGroupBox.Panel.SuspendLayout();
			this.styleGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.animPage)).BeginInit();
			this.animPage.SuspendLayout();
			this.animTableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.animDurationGroupBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.animDurationGroupBox.Panel)).BeginInit();
			this.animDurationGroupBox.Panel.SuspendLayout();
			this.animDurationGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.effectGroupBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.effectGroupBox.Panel)).BeginInit();
			this.effectGroupBox.Panel.SuspendLayout();
			this.effectGroupBox.SuspendLayout();
			this.effectTableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.effectIOGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.effectIOGroup.Panel)).BeginInit();
			this.effectIOGroup.Panel.SuspendLayout();
			this.effectIOGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.effectFullGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.effectFullGroup.Panel)).BeginInit();
			this.effectFullGroup.Panel.SuspendLayout();
			this.effectFullGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1.Panel)).BeginInit();
			this.kryptonGroup1.Panel.SuspendLayout();
			this.kryptonGroup1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
			this.kryptonPanel1.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// videoWallPanel
			// 
			this.videoWallPanel.Controls.Add(this.videoWallControl);
			this.videoWallPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.videoWallPanel.Location = new System.Drawing.Point(0, 0);
			this.videoWallPanel.Name = "videoWallPanel";
			this.videoWallPanel.Size = new System.Drawing.Size(459, 862);
			this.videoWallPanel.TabIndex = 0;
			// 
			// videoWallControl
			// 
			this.videoWallControl.AllowDrop = true;
			this.videoWallControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.videoWallControl.InfoText = "Drop Files Here";
			this.videoWallControl.InfoVisible = false;
			this.videoWallControl.Location = new System.Drawing.Point(0, 0);
			this.videoWallControl.Name = "videoWallControl";
			this.videoWallControl.Padding = new System.Windows.Forms.Padding(4);
			this.videoWallControl.Size = new System.Drawing.Size(459, 862);
			this.videoWallControl.TabIndex = 0;
			this.videoWallControl.Load += new System.EventHandler(this.videoWallControl_Load);
			this.videoWallControl.SelectedChanged += new System.EventHandler(this.videoWallControl_SelectedChanged);
			this.videoWallControl.LoadImage += new System.EventHandler<melveLia.UI.Picture.ImageLoadEventArgs>(this.videoWallControl_LoadImage);
			this.videoWallControl.LoadableImage += new System.EventHandler<melveLia.UI.Picture.ImageLoadableEventArgs>(this.videoWallControl_LoadableImage);
			this.videoWallControl.FileNamesChanged += new System.EventHandler(this.videoWallControl_FileNamesChanged);
			this.videoWallControl.StartingVisualEdit += new System.EventHandler(this.videoWallControl_StartingVisualEdit);
			// 
			// kryptonSplitContainer
			// 
			this.kryptonSplitContainer.Cursor = System.Windows.Forms.Cursors.Default;
			this.kryptonSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.kryptonSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.kryptonSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.kryptonSplitContainer.Name = "kryptonSplitContainer";
			this.kryptonSplitContainer.Panel1.Controls.Add(this.videoWallPanel);
			this.kryptonSplitContainer.Panel2.Controls.Add(this.optionNavigator);
			this.kryptonSplitContainer.Size = new System.Drawing.Size(731, 862);
			this.kryptonSplitContainer.SplitterDistance = 459;
			this.kryptonSplitContainer.TabIndex = 1;
			// 
			// optionNavigator
			// 
			this.optionNavigator.AllowTabFocus = false;
			this.optionNavigator.Bar.BarMultiline = ComponentFactory.Krypton.Navigator.BarMultiline.Multiline;
			this.optionNavigator.Button.ButtonDisplayLogic = ComponentFactory.Krypton.Navigator.ButtonDisplayLogic.Context;
			this.optionNavigator.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.optionNavigator.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.optionNavigator.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.optionNavigator.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.optionNavigator.Dock = System.Windows.Forms.DockStyle.Fill;
			this.optionNavigator.Header.HeaderVisibleSecondary = false;
			this.optionNavigator.Location = new System.Drawing.Point(0, 0);
			this.optionNavigator.Name = "optionNavigator";
			this.optionNavigator.NavigatorMode = ComponentFactory.Krypton.Navigator.NavigatorMode.BarCheckButtonGroupOutside;
			this.optionNavigator.Outlook.Full.StackMapText = ComponentFactory.Krypton.Navigator.MapKryptonPageText.TextTitle_Text;
			this.optionNavigator.Outlook.ShowDropDownButton = false;
			this.optionNavigator.PageBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
			this.optionNavigator.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
			this.texturePage,
			this.stylePage,
			this.animPage});
			this.optionNavigator.SelectedIndex = 0;
			this.optionNavigator.Size = new System.Drawing.Size(267, 862);
			this.optionNavigator.TabIndex = 2;
			// 
			// texturePage
			// 
			this.texturePage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
			this.texturePage.AutoScroll = true;
			this.texturePage.Controls.Add(this.texturePageLayoutPanel);
			this.texturePage.Flags = 65534;
			this.texturePage.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.Images16;
			this.texturePage.LastVisibleSet = true;
			this.texturePage.MinimumSize = new System.Drawing.Size(50, 50);
			this.texturePage.Name = "texturePage";
			this.texturePage.Size = new System.Drawing.Size(265, 834);
			this.texturePage.Text = "Texture";
			this.texturePage.TextTitle = "Texture";
			this.texturePage.ToolTipTitle = "Page ToolTip";
			this.texturePage.UniqueName = "A3CFE9E052094EAFA3CFE9E052094EAF";
			// 
			// texturePageLayoutPanel
			// 
			this.texturePageLayoutPanel.AutoSize = true;
			this.texturePageLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.texturePageLayoutPanel.ColumnCount = 1;
			this.texturePageLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.texturePageLayoutPanel.Controls.Add(this.textureAlignGroupBox, 0, 1);
			this.texturePageLayoutPanel.Controls.Add(this.textureOptionGroupBox, 0, 1);
			this.texturePageLayoutPanel.Controls.Add(this.loadTextureButton, 0, 2);
			this.texturePageLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.texturePageLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.texturePageLayoutPanel.Name = "texturePageLayoutPanel";
			this.texturePageLayoutPanel.RowCount = 3;
			this.texturePageLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.texturePageLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.texturePageLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.texturePageLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.texturePageLayoutPanel.Size = new System.Drawing.Size(265, 834);
			this.texturePageLayoutPanel.TabIndex = 4;
			// 
			// textureAlignGroupBox
			// 
			this.textureAlignGroupBox.AutoSize = true;
			this.textureAlignGroupBox.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldPanel;
			this.textureAlignGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textureAlignGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlAlternate;
			this.textureAlignGroupBox.Location = new System.Drawing.Point(8, 72);
			this.textureAlignGroupBox.Margin = new System.Windows.Forms.Padding(8, 3, 8, 3);
			this.textureAlignGroupBox.Name = "textureAlignGroupBox";
			this.textureAlignGroupBox.Panel.Controls.Add(this.textureAlignTableLayoutPanel1);
			this.textureAlignGroupBox.Panel.Controls.Add(this.textureAlignTableLayoutPanel2);
			this.textureAlignGroupBox.Size = new System.Drawing.Size(249, 195);
			this.textureAlignGroupBox.TabIndex = 5;
			this.textureAlignGroupBox.Values.Heading = "Align:";
			// 
			// textureAlignTableLayoutPanel1
			// 
			this.textureAlignTableLayoutPanel1.AutoSize = true;
			this.textureAlignTableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.textureAlignTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.textureAlignTableLayoutPanel1.ColumnCount = 1;
			this.textureAlignTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.textureAlignTableLayoutPanel1.Controls.Add(this.alignCellRadioButton, 0, 1);
			this.textureAlignTableLayoutPanel1.Controls.Add(this.alignBlockRadioButton, 0, 2);
			this.textureAlignTableLayoutPanel1.Controls.Add(this.alignRowRadioButton, 0, 3);
			this.textureAlignTableLayoutPanel1.Controls.Add(this.alignColumnRadioButton, 0, 4);
			this.textureAlignTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.textureAlignTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.textureAlignTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
			this.textureAlignTableLayoutPanel1.Name = "textureAlignTableLayoutPanel1";
			this.textureAlignTableLayoutPanel1.Padding = new System.Windows.Forms.Padding(3);
			this.textureAlignTableLayoutPanel1.RowCount = 5;
			this.textureAlignTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.textureAlignTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.textureAlignTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.textureAlignTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.textureAlignTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.textureAlignTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.textureAlignTableLayoutPanel1.Size = new System.Drawing.Size(245, 106);
			this.textureAlignTableLayoutPanel1.TabIndex = 1;
			// 
			// alignCellRadioButton
			// 
			this.alignCellRadioButton.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
			this.alignCellRadioButton.Location = new System.Drawing.Point(23, 6);
			this.alignCellRadioButton.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
			this.alignCellRadioButton.Name = "alignCellRadioButton";
			this.alignCellRadioButton.Size = new System.Drawing.Size(47, 19);
			this.alignCellRadioButton.TabIndex = 0;
			this.alignCellRadioButton.Values.Text = "Zelle";
			this.alignCellRadioButton.CheckedChanged += new System.EventHandler(this.alignCellRadioButton_CheckedChanged);
			// 
			// alignBlockRadioButton
			// 
			this.alignBlockRadioButton.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
			this.alignBlockRadioButton.Location = new System.Drawing.Point(23, 31);
			this.alignBlockRadioButton.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
			this.alignBlockRadioButton.Name = "alignBlockRadioButton";
			this.alignBlockRadioButton.Size = new System.Drawing.Size(50, 19);
			this.alignBlockRadioButton.TabIndex = 3;
			this.alignBlockRadioButton.Values.Text = "Block";
			this.alignBlockRadioButton.CheckedChanged += new System.EventHandler(this.alignBlockRadioButton_CheckedChanged);
			// 
			// alignRowRadioButton
			// 
			this.alignRowRadioButton.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
			this.alignRowRadioButton.Location = new System.Drawing.Point(23, 56);
			this.alignRowRadioButton.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
			this.alignRowRadioButton.Name = "alignRowRadioButton";
			this.alignRowRadioButton.Size = new System.Drawing.Size(51, 19);
			this.alignRowRadioButton.TabIndex = 1;
			this.alignRowRadioButton.Values.Text = "Reihe";
			this.alignRowRadioButton.CheckedChanged += new System.EventHandler(this.alignRowRadioButton_CheckedChanged);
			// 
			// alignColumnRadioButton
			// 
			this.alignColumnRadioButton.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
			this.alignColumnRadioButton.Location = new System.Drawing.Point(23, 81);
			this.alignColumnRadioButton.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
			this.alignColumnRadioButton.Name = "alignColumnRadioButton";
			this.alignColumnRadioButton.Size = new System.Drawing.Size(54, 19);
			this.alignColumnRadioButton.TabIndex = 2;
			this.alignColumnRadioButton.Values.Text = "Spalte";
			this.alignColumnRadioButton.CheckedChanged += new System.EventHandler(this.alignColumnRadioButton_CheckedChanged);
			// 
			// textureAlignTableLayoutPanel2
			// 
			this.textureAlignTableLayoutPanel2.AutoSize = true;
			this.textureAlignTableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.textureAlignTableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
			this.textureAlignTableLayoutPanel2.ColumnCount = 1;
			this.textureAlignTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.textureAlignTableLayoutPanel2.Controls.Add(this.kryptonBorderEdge1, 0, 0);
			this.textureAlignTableLayoutPanel2.Controls.Add(this.textureMaskAlignComboBox, 0, 1);
			this.textureAlignTableLayoutPanel2.Controls.Add(this.textureAlignSafeAreaCheckBox, 0, 2);
			this.textureAlignTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.textureAlignTableLayoutPanel2.Location = new System.Drawing.Point(0, 108);
			this.textureAlignTableLayoutPanel2.Name = "textureAlignTableLayoutPanel2";
			this.textureAlignTableLayoutPanel2.RowCount = 3;
			this.textureAlignTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.textureAlignTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.textureAlignTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.textureAlignTableLayoutPanel2.Size = new System.Drawing.Size(245, 57);
			this.textureAlignTableLayoutPanel2.TabIndex = 2;
			// 
			// kryptonBorderEdge1
			// 
			this.kryptonBorderEdge1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.kryptonBorderEdge1.Location = new System.Drawing.Point(8, 3);
			this.kryptonBorderEdge1.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
			this.kryptonBorderEdge1.Name = "kryptonBorderEdge1";
			this.kryptonBorderEdge1.Size = new System.Drawing.Size(234, 1);
			this.kryptonBorderEdge1.Text = "kryptonBorderEdge1";
			// 
			// textureMaskAlignComboBox
			// 
			this.textureMaskAlignComboBox.AlwaysActive = false;
			this.textureMaskAlignComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textureMaskAlignComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.textureMaskAlignComboBox.DropDownWidth = 360;
			this.textureMaskAlignComboBox.Location = new System.Drawing.Point(20, 10);
			this.textureMaskAlignComboBox.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
			this.textureMaskAlignComboBox.Name = "textureMaskAlignComboBox";
			this.textureMaskAlignComboBox.Size = new System.Drawing.Size(222, 21);
			this.textureMaskAlignComboBox.TabIndex = 4;
			this.textureMaskAlignComboBox.SelectedIndexChanged += new System.EventHandler(this.textureMaskAlignComboBox_SelectedIndexChanged);
			// 
			// textureAlignSafeAreaCheckBox
			// 
			this.textureAlignSafeAreaCheckBox.AutoSize = true;
			this.textureAlignSafeAreaCheckBox.ForeColor = System.Drawing.Color.White;
			this.textureAlignSafeAreaCheckBox.Location = new System.Drawing.Point(20, 37);
			this.textureAlignSafeAreaCheckBox.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
			this.textureAlignSafeAreaCheckBox.Name = "textureAlignSafeAreaCheckBox";
			this.textureAlignSafeAreaCheckBox.Size = new System.Drawing.Size(73, 17);
			this.textureAlignSafeAreaCheckBox.TabIndex = 5;
			this.textureAlignSafeAreaCheckBox.Text = "Safe Area";
			this.textureAlignSafeAreaCheckBox.UseVisualStyleBackColor = true;
			this.textureAlignSafeAreaCheckBox.CheckedChanged += new System.EventHandler(this.textureAlignSafeAreaCheckBox_CheckedChanged);
			// 
			// textureOptionGroupBox
			// 
			this.textureOptionGroupBox.AutoSize = true;
			this.textureOptionGroupBox.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldPanel;
			this.textureOptionGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textureOptionGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlAlternate;
			this.textureOptionGroupBox.Location = new System.Drawing.Point(8, 3);
			this.textureOptionGroupBox.Margin = new System.Windows.Forms.Padding(8, 3, 8, 3);
			this.textureOptionGroupBox.Name = "textureOptionGroupBox";
			this.textureOptionGroupBox.Panel.Controls.Add(this.textureOptionTableLayoutPanel);
			this.textureOptionGroupBox.Size = new System.Drawing.Size(249, 63);
			this.textureOptionGroupBox.TabIndex = 6;
			this.textureOptionGroupBox.Values.Heading = "Option:";
			// 
			// textureOptionTableLayoutPanel
			// 
			this.textureOptionTableLayoutPanel.AutoSize = true;
			this.textureOptionTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.textureOptionTableLayoutPanel.ColumnCount = 1;
			this.textureOptionTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.textureOptionTableLayoutPanel.Controls.Add(this.visibleCellCheckBox, 0, 0);
			this.textureOptionTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textureOptionTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.textureOptionTableLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
			this.textureOptionTableLayoutPanel.Name = "textureOptionTableLayoutPanel";
			this.textureOptionTableLayoutPanel.Padding = new System.Windows.Forms.Padding(3);
			this.textureOptionTableLayoutPanel.RowCount = 1;
			this.textureOptionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.textureOptionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.textureOptionTableLayoutPanel.Size = new System.Drawing.Size(245, 33);
			this.textureOptionTableLayoutPanel.TabIndex = 4;
			// 
			// visibleCellCheckBox
			// 
			this.visibleCellCheckBox.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
			this.visibleCellCheckBox.Location = new System.Drawing.Point(23, 6);
			this.visibleCellCheckBox.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
			this.visibleCellCheckBox.Name = "visibleCellCheckBox";
			this.visibleCellCheckBox.Size = new System.Drawing.Size(64, 19);
			this.visibleCellCheckBox.TabIndex = 3;
			this.visibleCellCheckBox.Values.Text = "sichtbar";
			this.visibleCellCheckBox.CheckedChanged += new System.EventHandler(this.visibleCellCheckBox_CheckedChanged);
			// 
			// loadTextureButton
			// 
			this.loadTextureButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.loadTextureButton.CanFocus = false;
			this.loadTextureButton.Location = new System.Drawing.Point(52, 290);
			this.loadTextureButton.Margin = new System.Windows.Forms.Padding(20);
			this.loadTextureButton.Name = "loadTextureButton";
			this.loadTextureButton.Size = new System.Drawing.Size(161, 32);
			this.loadTextureButton.TabIndex = 0;
			this.loadTextureButton.Values.Image = melveLia.Heroglyph.UI.Properties.Resources.AddImage16;
			this.loadTextureButton.Values.Text = "Load Image...";
			this.loadTextureButton.Click += new System.EventHandler(this.importImageButton_Click);
			// 
			// stylePage
			// 
			this.stylePage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
			this.stylePage.AutoScroll = true;
			this.stylePage.Controls.Add(this.styleGroupBox);
			this.stylePage.Flags = 65534;
			this.stylePage.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.Design16;
			this.stylePage.LastVisibleSet = true;
			this.stylePage.MinimumSize = new System.Drawing.Size(50, 50);
			this.stylePage.Name = "stylePage";
			this.stylePage.Size = new System.Drawing.Size(265, 834);
			this.stylePage.Text = "Style";
			this.stylePage.TextTitle = "Style";
			this.stylePage.ToolTipTitle = "Page ToolTip";
			this.stylePage.UniqueName = "F64B0EB6E0BD4414F64B0EB6E0BD4414";
			// 
			// styleGroupBox
			// 
			this.styleGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.styleGroupBox.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldPanel;
			this.styleGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlAlternate;
			this.styleGroupBox.Location = new System.Drawing.Point(57, 6);
			this.styleGroupBox.Margin = new System.Windows.Forms.Padding(8, 3, 8, 3);
			this.styleGroupBox.Name = "styleGroupBox";
			this.styleGroupBox.Panel.Controls.Add(this.styleDropButton);
			this.styleGroupBox.Size = new System.Drawing.Size(139, 118);
			this.styleGroupBox.TabIndex = 8;
			this.styleGroupBox.Values.Heading = "Cell Design";
			// 
			// styleDropButton
			// 
			this.styleDropButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.styleDropButton.AutoSize = true;
			this.styleDropButton.ButtonImageSize = new System.Drawing.Size(64, 52);
			this.styleDropButton.CrumbButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ListItem;
			this.styleDropButton.DropDownOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Left;
			this.styleDropButton.DropDownPosition = ComponentFactory.Krypton.Toolkit.VisualOrientation.Left;
			this.styleDropButton.LineItems = 10;
			this.styleDropButton.Location = new System.Drawing.Point(26, 15);
			this.styleDropButton.Name = "styleDropButton";
			this.styleDropButton.RootImage = melveLia.Heroglyph.UI.Properties.Resources.FavRoot16;
			this.styleDropButton.RootText = " ";
			this.styleDropButton.SelectedGroup = null;
			this.styleDropButton.Size = new System.Drawing.Size(82, 58);
			this.styleDropButton.Splitter = false;
			this.styleDropButton.TabIndex = 2;
			this.styleDropButton.UnselectedImage = null;
			this.styleDropButton.DropDown += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ContextPositionMenuArgs>(this.presetDropButton_DropDown);
			// 
			// animPage
			// 
			this.animPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
			this.animPage.AutoScroll = true;
			this.animPage.Controls.Add(this.animTableLayoutPanel);
			this.animPage.Flags = 65534;
			this.animPage.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.Effect16;
			this.animPage.LastVisibleSet = true;
			this.animPage.MinimumSize = new System.Drawing.Size(50, 50);
			this.animPage.Name = "animPage";
			this.animPage.Size = new System.Drawing.Size(265, 834);
			this.animPage.Text = "Animation";
			this.animPage.ToolTipTitle = "Page ToolTip";
			this.animPage.UniqueName = "25C716C55FFB4B6D138900BB71260705";
			// 
			// animTableLayoutPanel
			// 
			this.animTableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.animTableLayoutPanel.AutoSize = true;
			this.animTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.animTableLayoutPanel.ColumnCount = 1;
			this.animTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.animTableLayoutPanel.Controls.Add(this.animDurationGroupBox, 0, 0);
			this.animTableLayoutPanel.Controls.Add(this.effectGroupBox, 0, 1);
			this.animTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.animTableLayoutPanel.Name = "animTableLayoutPanel";
			this.animTableLayoutPanel.Padding = new System.Windows.Forms.Padding(8);
			this.animTableLayoutPanel.RowCount = 2;
			this.animTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.animTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.animTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.animTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.animTableLayoutPanel.Size = new System.Drawing.Size(266, 654);
			this.animTableLayoutPanel.TabIndex = 0;
			// 
			// animDurationGroupBox
			// 
			this.animDurationGroupBox.AutoSize = true;
			this.animDurationGroupBox.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldPanel;
			this.animDurationGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.animDurationGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlAlternate;
			this.animDurationGroupBox.Location = new System.Drawing.Point(16, 11);
			this.animDurationGroupBox.Margin = new System.Windows.Forms.Padding(8, 3, 8, 3);
			this.animDurationGroupBox.Name = "animDurationGroupBox";
			this.animDurationGroupBox.Panel.Controls.Add(this.durationSekundenLabel);
			this.animDurationGroupBox.Panel.Controls.Add(this.animDurationNumericUpDown);
			this.animDurationGroupBox.Size = new System.Drawing.Size(234, 57);
			this.animDurationGroupBox.TabIndex = 2;
			this.animDurationGroupBox.Values.Heading = "Duration:";
			// 
			// durationSekundenLabel
			// 
			this.durationSekundenLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
			this.durationSekundenLabel.Location = new System.Drawing.Point(82, 3);
			this.durationSekundenLabel.Name = "durationSekundenLabel";
			this.durationSekundenLabel.Size = new System.Drawing.Size(61, 19);
			this.durationSekundenLabel.TabIndex = 10;
			this.durationSekundenLabel.Values.Text = "Sekunden";
			// 
			// animDurationNumericUpDown
			// 
			this.animDurationNumericUpDown.AlwaysActive = false;
			this.animDurationNumericUpDown.DecimalPlaces = 1;
			this.animDurationNumericUpDown.Location = new System.Drawing.Point(5, 1);
			this.animDurationNumericUpDown.Margin = new System.Windows.Forms.Padding(0);
			this.animDurationNumericUpDown.Maximum = new decimal(new int[] {
			10000,
			0,
			0,
			0});
			this.animDurationNumericUpDown.Name = "animDurationNumericUpDown";
			this.animDurationNumericUpDown.Size = new System.Drawing.Size(75, 22);
			this.animDurationNumericUpDown.TabIndex = 7;
			this.animDurationNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.animDurationNumericUpDown.ThousandsSeparator = true;
			this.animDurationNumericUpDown.Value = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.animDurationNumericUpDown.ValueChanged += new System.EventHandler(this.effectNumericUpDown_ValueChanged);
			// 
			// effectGroupBox
			// 
			this.effectGroupBox.AutoSize = true;
			this.effectGroupBox.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldPanel;
			this.effectGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.effectGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlAlternate;
			this.effectGroupBox.Location = new System.Drawing.Point(16, 74);
			this.effectGroupBox.Margin = new System.Windows.Forms.Padding(8, 3, 8, 3);
			this.effectGroupBox.Name = "effectGroupBox";
			this.effectGroupBox.Panel.Controls.Add(this.effectTableLayoutPanel);
			this.effectGroupBox.Size = new System.Drawing.Size(234, 569);
			this.effectGroupBox.TabIndex = 10;
			this.effectGroupBox.Values.Heading = "Effect:";
			// 
			// effectTableLayoutPanel
			// 
			this.effectTableLayoutPanel.AutoSize = true;
			this.effectTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.effectTableLayoutPanel.ColumnCount = 1;
			this.effectTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.effectTableLayoutPanel.Controls.Add(this.effectIOGroup, 0, 4);
			this.effectTableLayoutPanel.Controls.Add(this.effectNoneRadioButton, 0, 0);
			this.effectTableLayoutPanel.Controls.Add(this.effectRangeRadioButton, 0, 1);
			this.effectTableLayoutPanel.Controls.Add(this.effectFullGroup, 0, 2);
			this.effectTableLayoutPanel.Controls.Add(this.effectInOutRadioButton, 0, 3);
			this.effectTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.effectTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.effectTableLayoutPanel.Name = "effectTableLayoutPanel";
			this.effectTableLayoutPanel.RowCount = 5;
			this.effectTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.effectTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.effectTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.effectTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.effectTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.effectTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.effectTableLayoutPanel.Size = new System.Drawing.Size(230, 539);
			this.effectTableLayoutPanel.TabIndex = 9;
			// 
			// effectIOGroup
			// 
			this.effectIOGroup.AutoSize = true;
			this.effectIOGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.effectIOGroup.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlAlternate;
			this.effectIOGroup.Location = new System.Drawing.Point(16, 240);
			this.effectIOGroup.Margin = new System.Windows.Forms.Padding(16, 3, 3, 3);
			this.effectIOGroup.MinimumSize = new System.Drawing.Size(160, 0);
			this.effectIOGroup.Name = "effectIOGroup";
			this.effectIOGroup.Panel.Controls.Add(this.tableLayoutPanel4);
			this.effectIOGroup.Size = new System.Drawing.Size(211, 296);
			this.effectIOGroup.TabIndex = 1;
			// 
			// effectInLabel
			// 
			this.tableLayoutPanel4.SetColumnSpan(this.effectInLabel, 2);
			this.effectInLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
			this.effectInLabel.Location = new System.Drawing.Point(3, 3);
			this.effectInLabel.Name = "effectInLabel";
			this.effectInLabel.Size = new System.Drawing.Size(19, 19);
			this.effectInLabel.StateCommon.Padding = new System.Windows.Forms.Padding(1);
			this.effectInLabel.TabIndex = 9;
			this.effectInLabel.Values.Text = "In:";
			// 
			// effectOutSekundenLabel
			// 
			this.effectOutSekundenLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
			this.effectOutSekundenLabel.Location = new System.Drawing.Point(84, 253);
			this.effectOutSekundenLabel.Name = "effectOutSekundenLabel";
			this.effectOutSekundenLabel.Size = new System.Drawing.Size(61, 19);
			this.effectOutSekundenLabel.TabIndex = 15;
			this.effectOutSekundenLabel.Values.Text = "Sekunden";
			// 
			// effectOutPresetDropButton
			// 
			this.effectOutPresetDropButton.AutoSize = true;
			this.effectOutPresetDropButton.ButtonImageSize = new System.Drawing.Size(80, 70);
			this.effectOutPresetDropButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ButtonSpec;
			this.tableLayoutPanel4.SetColumnSpan(this.effectOutPresetDropButton, 2);
			this.effectOutPresetDropButton.CrumbButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ListItem;
			this.effectOutPresetDropButton.DropDownOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Left;
			this.effectOutPresetDropButton.DropDownPosition = ComponentFactory.Krypton.Toolkit.VisualOrientation.Left;
			this.effectOutPresetDropButton.LineItems = 8;
			this.effectOutPresetDropButton.Location = new System.Drawing.Point(20, 170);
			this.effectOutPresetDropButton.Margin = new System.Windows.Forms.Padding(0);
			this.effectOutPresetDropButton.MinimumSize = new System.Drawing.Size(100, 80);
			this.effectOutPresetDropButton.Name = "effectOutPresetDropButton";
			this.effectOutPresetDropButton.RootImage = ((System.Drawing.Image)(resources.GetObject("effectOutPresetDropButton.RootImage")));
			this.effectOutPresetDropButton.RootText = " ";
			this.effectOutPresetDropButton.SelectedGroup = null;
			this.effectOutPresetDropButton.ShowImageToopTips = true;
			this.effectOutPresetDropButton.Size = new System.Drawing.Size(100, 80);
			this.effectOutPresetDropButton.Splitter = false;
			this.effectOutPresetDropButton.TabIndex = 11;
			this.effectOutPresetDropButton.UnselectedImage = null;
			this.effectOutPresetDropButton.DropDown += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ContextPositionMenuArgs>(this.presetDropButton_DropDown);
			// 
			// effectInSekundenLabel
			// 
			this.effectInSekundenLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
			this.effectInSekundenLabel.Location = new System.Drawing.Point(84, 108);
			this.effectInSekundenLabel.Name = "effectInSekundenLabel";
			this.effectInSekundenLabel.Size = new System.Drawing.Size(61, 19);
			this.effectInSekundenLabel.TabIndex = 14;
			this.effectInSekundenLabel.Values.Text = "Sekunden";
			// 
			// effectOutDurationNumericUpDown
			// 
			this.effectOutDurationNumericUpDown.AlwaysActive = false;
			this.effectOutDurationNumericUpDown.DecimalPlaces = 1;
			this.effectOutDurationNumericUpDown.Location = new System.Drawing.Point(23, 253);
			this.effectOutDurationNumericUpDown.Maximum = new decimal(new int[] {
			10000,
			0,
			0,
			0});
			this.effectOutDurationNumericUpDown.Name = "effectOutDurationNumericUpDown";
			this.effectOutDurationNumericUpDown.Size = new System.Drawing.Size(55, 22);
			this.effectOutDurationNumericUpDown.TabIndex = 13;
			this.effectOutDurationNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.effectOutDurationNumericUpDown.ThousandsSeparator = true;
			this.effectOutDurationNumericUpDown.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.effectOutDurationNumericUpDown.ValueChanged += new System.EventHandler(this.effectNumericUpDown_ValueChanged);
			// 
			// effectInDurationNumericUpDown
			// 
			this.effectInDurationNumericUpDown.AlwaysActive = false;
			this.effectInDurationNumericUpDown.DecimalPlaces = 1;
			this.effectInDurationNumericUpDown.Location = new System.Drawing.Point(23, 108);
			this.effectInDurationNumericUpDown.Maximum = new decimal(new int[] {
			10000,
			0,
			0,
			0});
			this.effectInDurationNumericUpDown.Name = "effectInDurationNumericUpDown";
			this.effectInDurationNumericUpDown.Size = new System.Drawing.Size(55, 22);
			this.effectInDurationNumericUpDown.TabIndex = 12;
			this.effectInDurationNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.effectInDurationNumericUpDown.ThousandsSeparator = true;
			this.effectInDurationNumericUpDown.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.effectInDurationNumericUpDown.ValueChanged += new System.EventHandler(this.effectNumericUpDown_ValueChanged);
			// 
			// effectOutLabel
			// 
			this.tableLayoutPanel4.SetColumnSpan(this.effectOutLabel, 3);
			this.effectOutLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
			this.effectOutLabel.Location = new System.Drawing.Point(3, 148);
			this.effectOutLabel.Name = "effectOutLabel";
			this.effectOutLabel.Size = new System.Drawing.Size(28, 19);
			this.effectOutLabel.StateCommon.Padding = new System.Windows.Forms.Padding(1);
			this.effectOutLabel.TabIndex = 10;
			this.effectOutLabel.Values.Text = "Out:";
			// 
			// effectInPresetDropButton
			// 
			this.effectInPresetDropButton.AutoSize = true;
			this.effectInPresetDropButton.ButtonImageSize = new System.Drawing.Size(80, 70);
			this.effectInPresetDropButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ButtonSpec;
			this.tableLayoutPanel4.SetColumnSpan(this.effectInPresetDropButton, 2);
			this.effectInPresetDropButton.CrumbButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ListItem;
			this.effectInPresetDropButton.DropDownOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Left;
			this.effectInPresetDropButton.DropDownPosition = ComponentFactory.Krypton.Toolkit.VisualOrientation.Left;
			this.effectInPresetDropButton.LineItems = 8;
			this.effectInPresetDropButton.Location = new System.Drawing.Point(20, 25);
			this.effectInPresetDropButton.Margin = new System.Windows.Forms.Padding(0);
			this.effectInPresetDropButton.MinimumSize = new System.Drawing.Size(100, 80);
			this.effectInPresetDropButton.Name = "effectInPresetDropButton";
			this.effectInPresetDropButton.RootImage = ((System.Drawing.Image)(resources.GetObject("effectInPresetDropButton.RootImage")));
			this.effectInPresetDropButton.RootText = " ";
			this.effectInPresetDropButton.SelectedGroup = null;
			this.effectInPresetDropButton.ShowImageToopTips = true;
			this.effectInPresetDropButton.Size = new System.Drawing.Size(100, 80);
			this.effectInPresetDropButton.Splitter = false;
			this.effectInPresetDropButton.TabIndex = 3;
			this.effectInPresetDropButton.UnselectedImage = null;
			this.effectInPresetDropButton.DropDown += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ContextPositionMenuArgs>(this.presetDropButton_DropDown);
			// 
			// effectNoneRadioButton
			// 
			this.effectNoneRadioButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.effectNoneRadioButton.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
			this.effectNoneRadioButton.Location = new System.Drawing.Point(3, 3);
			this.effectNoneRadioButton.Name = "effectNoneRadioButton";
			this.effectNoneRadioButton.Size = new System.Drawing.Size(224, 19);
			this.effectNoneRadioButton.TabIndex = 0;
			this.effectNoneRadioButton.Values.Text = "Without Effects";
			this.effectNoneRadioButton.CheckedChanged += new System.EventHandler(this.effectNoneRadioButton_CheckedChanged);
			// 
			// effectRangeRadioButton
			// 
			this.effectRangeRadioButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.effectRangeRadioButton.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
			this.effectRangeRadioButton.Location = new System.Drawing.Point(3, 45);
			this.effectRangeRadioButton.Margin = new System.Windows.Forms.Padding(3, 20, 3, 3);
			this.effectRangeRadioButton.Name = "effectRangeRadioButton";
			this.effectRangeRadioButton.Size = new System.Drawing.Size(224, 34);
			this.effectRangeRadioButton.TabIndex = 1;
			this.effectRangeRadioButton.Values.Text = "ein Effekt über \r\ndie gesamte Laufzeit";
			this.effectRangeRadioButton.CheckedChanged += new System.EventHandler(this.effectRangeRadioButton_CheckedChanged);
			// 
			// effectFullGroup
			// 
			this.effectFullGroup.AutoSize = true;
			this.effectFullGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.effectFullGroup.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlAlternate;
			this.effectFullGroup.Location = new System.Drawing.Point(16, 85);
			this.effectFullGroup.Margin = new System.Windows.Forms.Padding(16, 3, 3, 3);
			this.effectFullGroup.MinimumSize = new System.Drawing.Size(160, 0);
			this.effectFullGroup.Name = "effectFullGroup";
			this.effectFullGroup.Panel.Controls.Add(this.tableLayoutPanel3);
			this.effectFullGroup.Size = new System.Drawing.Size(211, 107);
			this.effectFullGroup.TabIndex = 2;
			// 
			// effectRangeFxLabel
			// 
			this.tableLayoutPanel3.SetColumnSpan(this.effectRangeFxLabel, 2);
			this.effectRangeFxLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.effectRangeFxLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
			this.effectRangeFxLabel.Location = new System.Drawing.Point(3, 3);
			this.effectRangeFxLabel.Name = "effectRangeFxLabel";
			this.effectRangeFxLabel.Size = new System.Drawing.Size(21, 19);
			this.effectRangeFxLabel.StateCommon.Padding = new System.Windows.Forms.Padding(1);
			this.effectRangeFxLabel.TabIndex = 9;
			this.effectRangeFxLabel.Values.Text = "FX:";
			// 
			// effectRangePresetDropButton
			// 
			this.effectRangePresetDropButton.ButtonImageSize = new System.Drawing.Size(80, 70);
			this.effectRangePresetDropButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ButtonSpec;
			this.effectRangePresetDropButton.CrumbButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ListItem;
			this.effectRangePresetDropButton.DropDownOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Left;
			this.effectRangePresetDropButton.DropDownPosition = ComponentFactory.Krypton.Toolkit.VisualOrientation.Left;
			this.effectRangePresetDropButton.LineItems = 8;
			this.effectRangePresetDropButton.Location = new System.Drawing.Point(20, 25);
			this.effectRangePresetDropButton.Margin = new System.Windows.Forms.Padding(0);
			this.effectRangePresetDropButton.MinimumSize = new System.Drawing.Size(100, 80);
			this.effectRangePresetDropButton.Name = "effectRangePresetDropButton";
			this.effectRangePresetDropButton.RootImage = ((System.Drawing.Image)(resources.GetObject("effectRangePresetDropButton.RootImage")));
			this.effectRangePresetDropButton.RootText = " ";
			this.effectRangePresetDropButton.SelectedGroup = null;
			this.effectRangePresetDropButton.ShowImageToopTips = true;
			this.effectRangePresetDropButton.Size = new System.Drawing.Size(100, 80);
			this.effectRangePresetDropButton.Splitter = false;
			this.effectRangePresetDropButton.TabIndex = 3;
			this.effectRangePresetDropButton.UnselectedImage = null;
			this.effectRangePresetDropButton.DropDown += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ContextPositionMenuArgs>(this.presetDropButton_DropDown);
			// 
			// effectInOutRadioButton
			// 
			this.effectInOutRadioButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.effectInOutRadioButton.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
			this.effectInOutRadioButton.Location = new System.Drawing.Point(3, 215);
			this.effectInOutRadioButton.Margin = new System.Windows.Forms.Padding(3, 20, 3, 3);
			this.effectInOutRadioButton.Name = "effectInOutRadioButton";
			this.effectInOutRadioButton.Size = new System.Drawing.Size(224, 19);
			this.effectInOutRadioButton.TabIndex = 2;
			this.effectInOutRadioButton.Values.Text = "mit IN und OUT Effekten";
			this.effectInOutRadioButton.CheckedChanged += new System.EventHandler(this.effectInOutRadioButton_CheckedChanged);
			// 
			// kryptonGroup1
			// 
			this.kryptonGroup1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.kryptonGroup1.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlAlternate;
			this.kryptonGroup1.GroupBorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.ControlClient;
			this.kryptonGroup1.Location = new System.Drawing.Point(8, 8);
			this.kryptonGroup1.Margin = new System.Windows.Forms.Padding(8);
			this.kryptonGroup1.Name = "kryptonGroup1";
			this.kryptonGroup1.Panel.Controls.Add(this.tableLayoutPanel1);
			this.kryptonGroup1.Panel.Controls.Add(this.kryptonCheckBox1);
			this.kryptonGroup1.Panel.Controls.Add(this.kryptonLabel1);
			this.kryptonGroup1.Panel.Controls.Add(this.kryptonButton1);
			this.kryptonGroup1.Panel.Padding = new System.Windows.Forms.Padding(4);
			this.kryptonGroup1.Size = new System.Drawing.Size(132, 193);
			this.kryptonGroup1.TabIndex = 0;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.kryptonRadioButton1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.kryptonRadioButton2, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.kryptonRadioButton3, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.kryptonRadioButton4, 0, 3);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(4, 42);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(20, 3, 3, 3);
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(122, 118);
			this.tableLayoutPanel1.TabIndex = 1;
			// 
			// kryptonRadioButton1
			// 
			this.kryptonRadioButton1.Location = new System.Drawing.Point(24, 7);
			this.kryptonRadioButton1.Name = "kryptonRadioButton1";
			this.kryptonRadioButton1.Size = new System.Drawing.Size(47, 19);
			this.kryptonRadioButton1.TabIndex = 0;
			this.kryptonRadioButton1.Values.Text = "Zelle";
			// 
			// kryptonRadioButton2
			// 
			this.kryptonRadioButton2.Location = new System.Drawing.Point(24, 59);
			this.kryptonRadioButton2.Name = "kryptonRadioButton2";
			this.kryptonRadioButton2.Size = new System.Drawing.Size(51, 19);
			this.kryptonRadioButton2.TabIndex = 1;
			this.kryptonRadioButton2.Values.Text = "Reihe";
			// 
			// kryptonRadioButton3
			// 
			this.kryptonRadioButton3.Location = new System.Drawing.Point(24, 33);
			this.kryptonRadioButton3.Name = "kryptonRadioButton3";
			this.kryptonRadioButton3.Size = new System.Drawing.Size(54, 19);
			this.kryptonRadioButton3.TabIndex = 2;
			this.kryptonRadioButton3.Values.Text = "Spalte";
			// 
			// kryptonRadioButton4
			// 
			this.kryptonRadioButton4.Location = new System.Drawing.Point(24, 85);
			this.kryptonRadioButton4.Name = "kryptonRadioButton4";
			this.kryptonRadioButton4.Size = new System.Drawing.Size(50, 19);
			this.kryptonRadioButton4.TabIndex = 3;
			this.kryptonRadioButton4.Values.Text = "Block";
			// 
			// kryptonCheckBox1
			// 
			this.kryptonCheckBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.kryptonCheckBox1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
			this.kryptonCheckBox1.Location = new System.Drawing.Point(4, 23);
			this.kryptonCheckBox1.Name = "kryptonCheckBox1";
			this.kryptonCheckBox1.Size = new System.Drawing.Size(122, 19);
			this.kryptonCheckBox1.TabIndex = 3;
			this.kryptonCheckBox1.Values.Text = "sichtbar";
			// 
			// kryptonLabel1
			// 
			this.kryptonLabel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.kryptonLabel1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
			this.kryptonLabel1.Location = new System.Drawing.Point(4, 4);
			this.kryptonLabel1.Margin = new System.Windows.Forms.Padding(4);
			this.kryptonLabel1.Name = "kryptonLabel1";
			this.kryptonLabel1.Size = new System.Drawing.Size(122, 19);
			this.kryptonLabel1.StateCommon.Padding = new System.Windows.Forms.Padding(1);
			this.kryptonLabel1.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.kryptonLabel1.TabIndex = 0;
			this.kryptonLabel1.Values.Text = "Texture";
			// 
			// kryptonButton1
			// 
			this.kryptonButton1.CanFocus = false;
			this.kryptonButton1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.kryptonButton1.Location = new System.Drawing.Point(4, 160);
			this.kryptonButton1.Name = "kryptonButton1";
			this.kryptonButton1.Size = new System.Drawing.Size(122, 27);
			this.kryptonButton1.TabIndex = 0;
			this.kryptonButton1.Values.Text = "Load...";
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Controls.Add(this.kryptonRadioButton5, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.kryptonRadioButton6, 0, 1);
			this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 3;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(200, 100);
			this.tableLayoutPanel2.TabIndex = 0;
			// 
			// kryptonRadioButton5
			// 
			this.kryptonRadioButton5.Location = new System.Drawing.Point(3, 3);
			this.kryptonRadioButton5.Name = "kryptonRadioButton5";
			this.kryptonRadioButton5.Size = new System.Drawing.Size(101, 14);
			this.kryptonRadioButton5.TabIndex = 0;
			this.kryptonRadioButton5.Values.Text = "Without Effects";
			// 
			// kryptonRadioButton6
			// 
			this.kryptonRadioButton6.Location = new System.Drawing.Point(3, 23);
			this.kryptonRadioButton6.Name = "kryptonRadioButton6";
			this.kryptonRadioButton6.Size = new System.Drawing.Size(128, 14);
			this.kryptonRadioButton6.TabIndex = 1;
			this.kryptonRadioButton6.Values.Text = "ein Effekt über \r\ndie gesamte Laufzeit";
			// 
			// kryptonPanel1
			// 
			this.kryptonPanel1.Controls.Add(this.kryptonLabel2);
			this.kryptonPanel1.Controls.Add(this.kryptonImageSelectDropButton1);
			this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.kryptonPanel1.Location = new System.Drawing.Point(20, 68);
			this.kryptonPanel1.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
			this.kryptonPanel1.Name = "kryptonPanel1";
			this.kryptonPanel1.Size = new System.Drawing.Size(132, 81);
			this.kryptonPanel1.TabIndex = 3;
			// 
			// kryptonLabel2
			// 
			this.kryptonLabel2.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
			this.kryptonLabel2.Location = new System.Drawing.Point(5, 31);
			this.kryptonLabel2.Name = "kryptonLabel2";
			this.kryptonLabel2.Size = new System.Drawing.Size(23, 19);
			this.kryptonLabel2.TabIndex = 9;
			this.kryptonLabel2.Values.Text = "FX";
			// 
			// kryptonImageSelectDropButton1
			// 
			this.kryptonImageSelectDropButton1.AutoSize = true;
			this.kryptonImageSelectDropButton1.ButtonImageSize = new System.Drawing.Size(70, 60);
			this.kryptonImageSelectDropButton1.CrumbButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ListItem;
			this.kryptonImageSelectDropButton1.DropDownOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Left;
			this.kryptonImageSelectDropButton1.DropDownPosition = ComponentFactory.Krypton.Toolkit.VisualOrientation.Left;
			this.kryptonImageSelectDropButton1.LineItems = 8;
			this.kryptonImageSelectDropButton1.Location = new System.Drawing.Point(39, 3);
			this.kryptonImageSelectDropButton1.MinimumSize = new System.Drawing.Size(90, 70);
			this.kryptonImageSelectDropButton1.Name = "kryptonImageSelectDropButton1";
			this.kryptonImageSelectDropButton1.RootImage = null;
			this.kryptonImageSelectDropButton1.RootText = "Root";
			this.kryptonImageSelectDropButton1.SelectedGroup = null;
			this.kryptonImageSelectDropButton1.Size = new System.Drawing.Size(90, 70);
			this.kryptonImageSelectDropButton1.Splitter = false;
			this.kryptonImageSelectDropButton1.TabIndex = 3;
			this.kryptonImageSelectDropButton1.UnselectedImage = null;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.AutoSize = true;
			this.tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel3.ColumnCount = 2;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.Controls.Add(this.effectRangeFxLabel, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.effectRangePresetDropButton, 1, 1);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 2;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.Size = new System.Drawing.Size(209, 105);
			this.tableLayoutPanel3.TabIndex = 10;
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.AutoSize = true;
			this.tableLayoutPanel4.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel4.ColumnCount = 4;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.Controls.Add(this.effectInLabel, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.effectInPresetDropButton, 1, 1);
			this.tableLayoutPanel4.Controls.Add(this.effectInDurationNumericUpDown, 1, 2);
			this.tableLayoutPanel4.Controls.Add(this.effectInSekundenLabel, 2, 2);
			this.tableLayoutPanel4.Controls.Add(this.effectOutLabel, 0, 4);
			this.tableLayoutPanel4.Controls.Add(this.effectOutPresetDropButton, 1, 5);
			this.tableLayoutPanel4.Controls.Add(this.effectOutDurationNumericUpDown, 1, 6);
			this.tableLayoutPanel4.Controls.Add(this.effectOutSekundenLabel, 2, 6);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 7;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.Size = new System.Drawing.Size(209, 294);
			this.tableLayoutPanel4.TabIndex = 16;
			// 
			// stylePresetDropButtonGear
			// 
			this.stylePresetDropButtonGear.DropButton = this.styleDropButton;
			this.stylePresetDropButtonGear.NormalImageSize = new System.Drawing.Size(54, 48);
			this.stylePresetDropButtonGear.Preset = melveLia.Heroglyph.UI.EnumValues.PresetVideowallDesign;
			this.stylePresetDropButtonGear.ResetButtonVisible = true;
			this.stylePresetDropButtonGear.TooltipImageSize = new System.Drawing.Size(120, 120);
			this.stylePresetDropButtonGear.WindowManagerComponent = this.windowManagerComponent;
			this.stylePresetDropButtonGear.SelectedPresetChanged += new System.EventHandler(this.stylePresetDropButtonGear_SelectedPresetChanged);
			// 
			// windowManagerComponent
			// 
			this.windowManagerComponent.WindowManager = null;
			// 
			// FXPresetDropButtonGear
			// 
			this.FXPresetDropButtonGear.DropButton = this.effectRangePresetDropButton;
			this.FXPresetDropButtonGear.NormalImageSize = new System.Drawing.Size(64, 50);
			this.FXPresetDropButtonGear.Preset = melveLia.Heroglyph.UI.EnumValues.PresetVideowallEffect;
			this.FXPresetDropButtonGear.ResetButtonVisible = true;
			this.FXPresetDropButtonGear.TooltipImageSize = new System.Drawing.Size(120, 120);
			this.FXPresetDropButtonGear.WindowManagerComponent = this.windowManagerComponent;
			this.FXPresetDropButtonGear.SelectedPresetChanged += new System.EventHandler(this.effectPresetDropButtonGear_SelectedPresetChanged);
			// 
			// InEffectPresetDropButtonGear
			// 
			this.InEffectPresetDropButtonGear.DropButton = this.effectInPresetDropButton;
			this.InEffectPresetDropButtonGear.NormalImageSize = new System.Drawing.Size(64, 50);
			this.InEffectPresetDropButtonGear.Preset = melveLia.Heroglyph.UI.EnumValues.PresetVideowallInEffect;
			this.InEffectPresetDropButtonGear.ResetButtonVisible = true;
			this.InEffectPresetDropButtonGear.TooltipImageSize = new System.Drawing.Size(120, 120);
			this.InEffectPresetDropButtonGear.WindowManagerComponent = this.windowManagerComponent;
			this.InEffectPresetDropButtonGear.SelectedPresetChanged += new System.EventHandler(this.effectPresetDropButtonGear_SelectedPresetChanged);
			// 
			// OutEffectPresetDropButtonGear
			// 
			this.OutEffectPresetDropButtonGear.DropButton = this.effectOutPresetDropButton;
			this.OutEffectPresetDropButtonGear.NormalImageSize = new System.Drawing.Size(64, 50);
			this.OutEffectPresetDropButtonGear.Preset = melveLia.Heroglyph.UI.EnumValues.PresetVideowallOutEffect;
			this.OutEffectPresetDropButtonGear.ResetButtonVisible = true;
			this.OutEffectPresetDropButtonGear.TooltipImageSize = new System.Drawing.Size(120, 120);
			this.OutEffectPresetDropButtonGear.WindowManagerComponent = this.windowManagerComponent;
			this.OutEffectPresetDropButtonGear.SelectedPresetChanged += new System.EventHandler(this.effectPresetDropButtonGear_SelectedPresetChanged);
			// 
			// VideoWallPageControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.kryptonSplitContainer);
			this.Name = "VideoWallPageControl";
			this.Size = new System.Drawing.Size(731, 862);
			((System.ComponentModel.ISupportInitialize)(this.videoWallPanel)).EndInit();
			this.videoWallPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer.Panel1)).EndInit();
			this.kryptonSplitContainer.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer.Panel2)).EndInit();
			this.kryptonSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer)).EndInit();
			this.kryptonSplitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.optionNavigator)).EndInit();
			this.optionNavigator.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.texturePage)).EndInit();
			this.texturePage.ResumeLayout(false);
			this.texturePage.PerformLayout();
			this.texturePageLayoutPanel.ResumeLayout(false);
			this.texturePageLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textureAlignGroupBox.Panel)).EndInit();
			this.textureAlignGroupBox.Panel.ResumeLayout(false);
			this.textureAlignGroupBox.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textureAlignGroupBox)).EndInit();
			this.textureAlignGroupBox.ResumeLayout(false);
			this.textureAlignTableLayoutPanel1.ResumeLayout(false);
			this.textureAlignTableLayoutPanel1.PerformLayout();
			this.textureAlignTableLayoutPanel2.ResumeLayout(false);
			this.textureAlignTableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textureMaskAlignComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textureOptionGroupBox.Panel)).EndInit();
			this.textureOptionGroupBox.Panel.ResumeLayout(false);
			this.textureOptionGroupBox.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textureOptionGroupBox)).EndInit();
			this.textureOptionGroupBox.ResumeLayout(false);
			this.textureOptionTableLayoutPanel.ResumeLayout(false);
			this.textureOptionTableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.stylePage)).EndInit();
			this.stylePage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.styleGroupBox.Panel)).EndInit();
			this.styleGroupBox.Panel.ResumeLayout(false);
			this.styleGroupBox.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.styleGroupBox)).EndInit();
			this.styleGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.animPage)).EndInit();
			this.animPage.ResumeLayout(false);
			this.animPage.PerformLayout();
			this.animTableLayoutPanel.ResumeLayout(false);
			this.animTableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.animDurationGroupBox.Panel)).EndInit();
			this.animDurationGroupBox.Panel.ResumeLayout(false);
			this.animDurationGroupBox.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.animDurationGroupBox)).EndInit();
			this.animDurationGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.effectGroupBox.Panel)).EndInit();
			this.effectGroupBox.Panel.ResumeLayout(false);
			this.effectGroupBox.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.effectGroupBox)).EndInit();
			this.effectGroupBox.ResumeLayout(false);
			this.effectTableLayoutPanel.ResumeLayout(false);
			this.effectTableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.effectIOGroup.Panel)).EndInit();
			this.effectIOGroup.Panel.ResumeLayout(false);
			this.effectIOGroup.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.effectIOGroup)).EndInit();
			this.effectIOGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.effectFullGroup.Panel)).EndInit();
			this.effectFullGroup.Panel.ResumeLayout(false);
			this.effectFullGroup.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.effectFullGroup)).EndInit();
			this.effectFullGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1.Panel)).EndInit();
			this.kryptonGroup1.Panel.ResumeLayout(false);
			this.kryptonGroup1.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1)).EndInit();
			this.kryptonGroup1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
			this.kryptonPanel1.ResumeLayout(false);
			this.kryptonPanel1.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private ComponentFactory.Krypton.Toolkit.KryptonPanel videoWallPanel;
		private VideoWallControl videoWallControl;
		private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer kryptonSplitContainer;
		private System.Windows.Forms.TableLayoutPanel textureAlignTableLayoutPanel1;
		private ComponentFactory.Krypton.Toolkit.KryptonButton loadTextureButton;
		private ComponentFactory.Krypton.Toolkit.KryptonRadioButton alignCellRadioButton;
		private ComponentFactory.Krypton.Toolkit.KryptonRadioButton alignRowRadioButton;
		private ComponentFactory.Krypton.Toolkit.KryptonRadioButton alignColumnRadioButton;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox visibleCellCheckBox;
		private ComponentFactory.Krypton.Toolkit.KryptonRadioButton alignBlockRadioButton;
		private ComponentFactory.Krypton.Toolkit.KryptonGroup kryptonGroup1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private ComponentFactory.Krypton.Toolkit.KryptonRadioButton kryptonRadioButton1;
		private ComponentFactory.Krypton.Toolkit.KryptonRadioButton kryptonRadioButton2;
		private ComponentFactory.Krypton.Toolkit.KryptonRadioButton kryptonRadioButton3;
		private ComponentFactory.Krypton.Toolkit.KryptonRadioButton kryptonRadioButton4;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox kryptonCheckBox1;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
		private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton1;
		private ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton styleDropButton;
		private melveLia.Heroglyph.UI.Components.PresetDropButtonGearComponent stylePresetDropButtonGear;
		private melveLia.Heroglyph.UI.Components.WindowManagerComponent windowManagerComponent;
		private ComponentFactory.Krypton.Navigator.KryptonNavigator optionNavigator;
		private ComponentFactory.Krypton.Navigator.KryptonPage texturePage;
		private ComponentFactory.Krypton.Navigator.KryptonPage stylePage;
		private System.Windows.Forms.TableLayoutPanel texturePageLayoutPanel;
		private ComponentFactory.Krypton.Navigator.KryptonPage animPage;
		private System.Windows.Forms.TableLayoutPanel animTableLayoutPanel;
		private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown animDurationNumericUpDown;
		private System.Windows.Forms.TableLayoutPanel effectTableLayoutPanel;
		private ComponentFactory.Krypton.Toolkit.KryptonRadioButton effectNoneRadioButton;
		private ComponentFactory.Krypton.Toolkit.KryptonRadioButton effectRangeRadioButton;
		private ComponentFactory.Krypton.Toolkit.KryptonRadioButton effectInOutRadioButton;
		private ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton effectRangePresetDropButton;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel effectRangeFxLabel;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private ComponentFactory.Krypton.Toolkit.KryptonRadioButton kryptonRadioButton5;
		private ComponentFactory.Krypton.Toolkit.KryptonRadioButton kryptonRadioButton6;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
		private ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton kryptonImageSelectDropButton1;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel effectInLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton effectInPresetDropButton;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel effectOutLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton effectOutPresetDropButton;
		private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown effectInDurationNumericUpDown;
		private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown effectOutDurationNumericUpDown;
		private melveLia.Heroglyph.UI.Components.PresetDropButtonGearComponent FXPresetDropButtonGear;
		private melveLia.Heroglyph.UI.Components.PresetDropButtonGearComponent InEffectPresetDropButtonGear;
		private melveLia.Heroglyph.UI.Components.PresetDropButtonGearComponent OutEffectPresetDropButtonGear;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel durationSekundenLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel effectOutSekundenLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel effectInSekundenLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonGroupBox styleGroupBox;
		private ComponentFactory.Krypton.Toolkit.KryptonGroupBox animDurationGroupBox;
		private ComponentFactory.Krypton.Toolkit.KryptonGroupBox effectGroupBox;
		private ComponentFactory.Krypton.Toolkit.KryptonGroup effectIOGroup;
		private ComponentFactory.Krypton.Toolkit.KryptonGroup effectFullGroup;
		private ComponentFactory.Krypton.Toolkit.KryptonGroupBox textureAlignGroupBox;
		private ComponentFactory.Krypton.Toolkit.KryptonGroupBox textureOptionGroupBox;
		private System.Windows.Forms.TableLayoutPanel textureOptionTableLayoutPanel;
		private ComponentFactory.Krypton.Toolkit.KryptonComboBox textureMaskAlignComboBox;
		private System.Windows.Forms.TableLayoutPanel textureAlignTableLayoutPanel2;
		private System.Windows.Forms.CheckBox textureAlignSafeAreaCheckBox;
		private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
	}
}
