namespace melveLia.Heroglyph.UI.Wizard {
  partial class DiashowPageText {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiashowPageText));
      this.wizardPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.fotoTextCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
      this.fotoTextGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
      this.fotoTextLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.fotoTextFxDurationNumeric = new melveLia.UI.Controls.NumericControl();
      this.fotoTextFxDurationLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
      this.fotoTextFXDropButton = new ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton();
      this.fotoTextFXLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
      this.fotoTextSizeNumeric = new melveLia.UI.Controls.NumericControl();
      this.fotoTextSizeLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
      this.textFoileCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
      this.fotoTextStyleLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
      this.fotoTextStyleDropButton = new ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton();
      this.headlineCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
      this.headlineGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
      this.headlineTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
      this.headlineLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.headlineStyleLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
      this.headlineSizeLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
      this.headlineTextStyleDropButton = new ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton();
      this.headlineSizeNumeric = new melveLia.UI.Controls.NumericControl();
      this.windowManagerComponent = new melveLia.Heroglyph.UI.Components.WindowManagerComponent(this.components);
      this.headlineTextStyleDropButtonGear = new melveLia.Heroglyph.UI.Components.PresetDropButtonGearComponent(this.components);
      this.fotoTextStyleDropButtonGear = new melveLia.Heroglyph.UI.Components.PresetDropButtonGearComponent(this.components);
      this.fotoTextFXDropButtonGear = new melveLia.Heroglyph.UI.Components.PresetDropButtonGearComponent(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.wizardPanel)).BeginInit();
      this.wizardPanel.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fotoTextGroup)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.fotoTextGroup.Panel)).BeginInit();
      this.fotoTextGroup.Panel.SuspendLayout();
      this.fotoTextGroup.SuspendLayout();
      this.fotoTextLayoutPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.headlineGroup)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.headlineGroup.Panel)).BeginInit();
      this.headlineGroup.Panel.SuspendLayout();
      this.headlineGroup.SuspendLayout();
      this.headlineLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // wizardPanel
      // 
      this.wizardPanel.AutoScroll = true;
      this.wizardPanel.AutoSize = true;
      this.wizardPanel.Controls.Add(this.tableLayoutPanel1);
      this.wizardPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.wizardPanel.Location = new System.Drawing.Point(0, 0);
      this.wizardPanel.Name = "wizardPanel";
      this.wizardPanel.Size = new System.Drawing.Size(508, 528);
      this.wizardPanel.TabIndex = 0;
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.tableLayoutPanel1.AutoSize = true;
      this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel1.Controls.Add(this.fotoTextCheckBox, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.fotoTextGroup, 0, 3);
      this.tableLayoutPanel1.Controls.Add(this.headlineCheckBox, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.headlineGroup, 0, 1);
      this.tableLayoutPanel1.Location = new System.Drawing.Point(49, 38);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 3;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.Size = new System.Drawing.Size(411, 453);
      this.tableLayoutPanel1.TabIndex = 6;
      // 
      // fotoTextCheckBox
      // 
      this.fotoTextCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.fotoTextCheckBox.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldPanel;
      this.fotoTextCheckBox.Location = new System.Drawing.Point(3, 216);
      this.fotoTextCheckBox.Margin = new System.Windows.Forms.Padding(3, 20, 3, 0);
      this.fotoTextCheckBox.Name = "fotoTextCheckBox";
      this.fotoTextCheckBox.Size = new System.Drawing.Size(405, 28);
      this.fotoTextCheckBox.TabIndex = 4;
      this.fotoTextCheckBox.Values.Text = "Photo Text";
      this.fotoTextCheckBox.CheckedChanged += new System.EventHandler(this.fotoTextCheckBox_CheckedChanged);
      // 
      // fotoTextGroup
      // 
      this.fotoTextGroup.Dock = System.Windows.Forms.DockStyle.Fill;
      this.fotoTextGroup.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlGroupBox;
      this.fotoTextGroup.Location = new System.Drawing.Point(3, 245);
      this.fotoTextGroup.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
      this.fotoTextGroup.Name = "fotoTextGroup";
      // 
      // fotoTextGroup.Panel
      // 
      this.fotoTextGroup.Panel.Controls.Add(this.fotoTextLayoutPanel);
      this.fotoTextGroup.Panel.Padding = new System.Windows.Forms.Padding(12);
      this.fotoTextGroup.Size = new System.Drawing.Size(405, 205);
      this.fotoTextGroup.TabIndex = 5;
      // 
      // fotoTextLayoutPanel
      // 
      this.fotoTextLayoutPanel.AutoSize = true;
      this.fotoTextLayoutPanel.BackColor = System.Drawing.Color.Transparent;
      this.fotoTextLayoutPanel.ColumnCount = 5;
      this.fotoTextLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.fotoTextLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.fotoTextLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.fotoTextLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.fotoTextLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.fotoTextLayoutPanel.Controls.Add(this.fotoTextFxDurationNumeric, 4, 2);
      this.fotoTextLayoutPanel.Controls.Add(this.fotoTextFxDurationLabel, 3, 2);
      this.fotoTextLayoutPanel.Controls.Add(this.fotoTextFXDropButton, 1, 2);
      this.fotoTextLayoutPanel.Controls.Add(this.fotoTextFXLabel, 0, 2);
      this.fotoTextLayoutPanel.Controls.Add(this.fotoTextSizeNumeric, 4, 0);
      this.fotoTextLayoutPanel.Controls.Add(this.fotoTextSizeLabel, 3, 0);
      this.fotoTextLayoutPanel.Controls.Add(this.textFoileCheckBox, 0, 1);
      this.fotoTextLayoutPanel.Controls.Add(this.fotoTextStyleLabel, 0, 0);
      this.fotoTextLayoutPanel.Controls.Add(this.fotoTextStyleDropButton, 1, 0);
      this.fotoTextLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.fotoTextLayoutPanel.Location = new System.Drawing.Point(12, 12);
      this.fotoTextLayoutPanel.Name = "fotoTextLayoutPanel";
      this.fotoTextLayoutPanel.RowCount = 3;
      this.fotoTextLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.fotoTextLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.fotoTextLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.fotoTextLayoutPanel.Size = new System.Drawing.Size(379, 179);
      this.fotoTextLayoutPanel.TabIndex = 0;
      // 
      // fotoTextFxDurationNumeric
      // 
      this.fotoTextFxDurationNumeric.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.fotoTextFxDurationNumeric.AutoSize = true;
      this.fotoTextFxDurationNumeric.BackColor = System.Drawing.Color.Transparent;
      this.fotoTextFxDurationNumeric.DecimalPlaces = 1;
      this.fotoTextFxDurationNumeric.Increment = new decimal(new int[] { 1, 0, 0, 0 });
      this.fotoTextFxDurationNumeric.Location = new System.Drawing.Point(303, 129);
      this.fotoTextFxDurationNumeric.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
      this.fotoTextFxDurationNumeric.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
      this.fotoTextFxDurationNumeric.Name = "fotoTextFxDurationNumeric";
      this.fotoTextFxDurationNumeric.ResetValue = new decimal(new int[] { 1, 0, 0, 0 });
      this.fotoTextFxDurationNumeric.Size = new System.Drawing.Size(73, 28);
      this.fotoTextFxDurationNumeric.TabIndex = 17;
      this.fotoTextFxDurationNumeric.UnitText = "unit";
      this.fotoTextFxDurationNumeric.UnitVisible = false;
      this.fotoTextFxDurationNumeric.Value = new decimal(new int[] { 1, 0, 0, 0 });
      this.fotoTextFxDurationNumeric.ValueChanged += new System.EventHandler(this.fotoTextFxDurationNumeric_ValueChanged);
      // 
      // fotoTextFxDurationLabel
      // 
      this.fotoTextFxDurationLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.fotoTextFxDurationLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
      this.fotoTextFxDurationLabel.Location = new System.Drawing.Point(242, 110);
      this.fotoTextFxDurationLabel.Name = "fotoTextFxDurationLabel";
      this.fotoTextFxDurationLabel.Size = new System.Drawing.Size(55, 66);
      this.fotoTextFxDurationLabel.TabIndex = 16;
      this.fotoTextFxDurationLabel.Values.Text = "Duration";
      // 
      // fotoTextFXDropButton
      // 
      this.fotoTextFXDropButton.AutoSize = true;
      this.fotoTextFXDropButton.ButtonImageSize = new System.Drawing.Size(80, 60);
      this.fotoTextFXDropButton.CrumbButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ListItem;
      this.fotoTextFXDropButton.DropDownOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
      this.fotoTextFXDropButton.LineItems = 10;
      this.fotoTextFXDropButton.Location = new System.Drawing.Point(35, 110);
      this.fotoTextFXDropButton.Name = "fotoTextFXDropButton";
      this.fotoTextFXDropButton.RootImage = ((System.Drawing.Image)(resources.GetObject("fotoTextFXDropButton.RootImage")));
      this.fotoTextFXDropButton.RootText = " ";
      this.fotoTextFXDropButton.SelectedGroup = null;
      this.fotoTextFXDropButton.ShowImageToopTips = true;
      this.fotoTextFXDropButton.Size = new System.Drawing.Size(98, 66);
      this.fotoTextFXDropButton.Splitter = false;
      this.fotoTextFXDropButton.TabIndex = 15;
      this.fotoTextFXDropButton.UnselectedImage = null;
      this.fotoTextFXDropButton.DropDown += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ContextPositionMenuArgs>(this.dropButton_DropDown);
      // 
      // fotoTextFXLabel
      // 
      this.fotoTextFXLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.fotoTextFXLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
      this.fotoTextFXLabel.Location = new System.Drawing.Point(3, 110);
      this.fotoTextFXLabel.Name = "fotoTextFXLabel";
      this.fotoTextFXLabel.Size = new System.Drawing.Size(26, 66);
      this.fotoTextFXLabel.TabIndex = 14;
      this.fotoTextFXLabel.Values.Text = "FX";
      // 
      // fotoTextSizeNumeric
      // 
      this.fotoTextSizeNumeric.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.fotoTextSizeNumeric.AutoSize = true;
      this.fotoTextSizeNumeric.BackColor = System.Drawing.Color.Transparent;
      this.fotoTextSizeNumeric.Increment = new decimal(new int[] { 1, 0, 0, 0 });
      this.fotoTextSizeNumeric.Location = new System.Drawing.Point(303, 22);
      this.fotoTextSizeNumeric.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
      this.fotoTextSizeNumeric.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
      this.fotoTextSizeNumeric.Name = "fotoTextSizeNumeric";
      this.fotoTextSizeNumeric.ResetValue = new decimal(new int[] { 80, 0, 0, 0 });
      this.fotoTextSizeNumeric.Size = new System.Drawing.Size(73, 28);
      this.fotoTextSizeNumeric.TabIndex = 13;
      this.fotoTextSizeNumeric.UnitVisible = false;
      this.fotoTextSizeNumeric.Value = new decimal(new int[] { 80, 0, 0, 0 });
      this.fotoTextSizeNumeric.ValueChanged += new System.EventHandler(this.fotoTextSizeNumeric_ValueChanged);
      // 
      // fotoTextSizeLabel
      // 
      this.fotoTextSizeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.fotoTextSizeLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
      this.fotoTextSizeLabel.Location = new System.Drawing.Point(242, 3);
      this.fotoTextSizeLabel.Name = "fotoTextSizeLabel";
      this.fotoTextSizeLabel.Size = new System.Drawing.Size(55, 66);
      this.fotoTextSizeLabel.TabIndex = 12;
      this.fotoTextSizeLabel.Values.Text = "Size (%)";
      // 
      // textFoileCheckBox
      // 
      this.fotoTextLayoutPanel.SetColumnSpan(this.textFoileCheckBox, 5);
      this.textFoileCheckBox.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
      this.textFoileCheckBox.Location = new System.Drawing.Point(8, 80);
      this.textFoileCheckBox.Margin = new System.Windows.Forms.Padding(8, 8, 3, 8);
      this.textFoileCheckBox.Name = "textFoileCheckBox";
      this.textFoileCheckBox.Size = new System.Drawing.Size(77, 19);
      this.textFoileCheckBox.TabIndex = 6;
      this.textFoileCheckBox.Values.Text = "Text Foiles";
      this.textFoileCheckBox.CheckedChanged += new System.EventHandler(this.textFoileCheckBox_CheckedChanged);
      // 
      // fotoTextStyleLabel
      // 
      this.fotoTextStyleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.fotoTextStyleLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
      this.fotoTextStyleLabel.Location = new System.Drawing.Point(3, 3);
      this.fotoTextStyleLabel.Name = "fotoTextStyleLabel";
      this.fotoTextStyleLabel.Size = new System.Drawing.Size(26, 66);
      this.fotoTextStyleLabel.TabIndex = 10;
      this.fotoTextStyleLabel.Values.Text = "Stil";
      // 
      // fotoTextStyleDropButton
      // 
      this.fotoTextStyleDropButton.AutoSize = true;
      this.fotoTextStyleDropButton.ButtonImageSize = new System.Drawing.Size(80, 60);
      this.fotoTextStyleDropButton.CrumbButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ListItem;
      this.fotoTextStyleDropButton.DropDownOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
      this.fotoTextStyleDropButton.LineItems = 10;
      this.fotoTextStyleDropButton.Location = new System.Drawing.Point(35, 3);
      this.fotoTextStyleDropButton.Name = "fotoTextStyleDropButton";
      this.fotoTextStyleDropButton.RootImage = ((System.Drawing.Image)(resources.GetObject("fotoTextStyleDropButton.RootImage")));
      this.fotoTextStyleDropButton.RootText = " ";
      this.fotoTextStyleDropButton.SelectedGroup = null;
      this.fotoTextStyleDropButton.ShowImageToopTips = true;
      this.fotoTextStyleDropButton.Size = new System.Drawing.Size(98, 66);
      this.fotoTextStyleDropButton.Splitter = false;
      this.fotoTextStyleDropButton.TabIndex = 11;
      this.fotoTextStyleDropButton.UnselectedImage = null;
      this.fotoTextStyleDropButton.DropDown += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ContextPositionMenuArgs>(this.dropButton_DropDown);
      // 
      // headlineCheckBox
      // 
      this.headlineCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.headlineCheckBox.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldPanel;
      this.headlineCheckBox.Location = new System.Drawing.Point(3, 3);
      this.headlineCheckBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
      this.headlineCheckBox.Name = "headlineCheckBox";
      this.headlineCheckBox.Size = new System.Drawing.Size(405, 28);
      this.headlineCheckBox.TabIndex = 3;
      this.headlineCheckBox.Values.Text = "Headline";
      this.headlineCheckBox.CheckedChanged += new System.EventHandler(this.headlineCheckBox_CheckedChanged);
      // 
      // headlineGroup
      // 
      this.headlineGroup.Dock = System.Windows.Forms.DockStyle.Fill;
      this.headlineGroup.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlGroupBox;
      this.headlineGroup.Location = new System.Drawing.Point(3, 32);
      this.headlineGroup.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
      this.headlineGroup.Name = "headlineGroup";
      // 
      // headlineGroup.Panel
      // 
      this.headlineGroup.Panel.Controls.Add(this.headlineTextBox);
      this.headlineGroup.Panel.Controls.Add(this.headlineLayoutPanel);
      this.headlineGroup.Panel.Padding = new System.Windows.Forms.Padding(12);
      this.headlineGroup.Size = new System.Drawing.Size(405, 161);
      this.headlineGroup.TabIndex = 2;
      // 
      // headlineTextBox
      // 
      this.headlineTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.headlineTextBox.Location = new System.Drawing.Point(12, 92);
      this.headlineTextBox.Multiline = true;
      this.headlineTextBox.Name = "headlineTextBox";
      this.headlineTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.headlineTextBox.Size = new System.Drawing.Size(379, 55);
      this.headlineTextBox.TabIndex = 6;
      this.headlineTextBox.TextChanged += new System.EventHandler(this.headlineTextBox_TextChanged);
      // 
      // headlineLayoutPanel
      // 
      this.headlineLayoutPanel.AutoSize = true;
      this.headlineLayoutPanel.BackColor = System.Drawing.Color.Transparent;
      this.headlineLayoutPanel.ColumnCount = 5;
      this.headlineLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.headlineLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.headlineLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.headlineLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.headlineLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.headlineLayoutPanel.Controls.Add(this.headlineStyleLabel, 0, 0);
      this.headlineLayoutPanel.Controls.Add(this.headlineSizeLabel, 3, 0);
      this.headlineLayoutPanel.Controls.Add(this.headlineTextStyleDropButton, 1, 0);
      this.headlineLayoutPanel.Controls.Add(this.headlineSizeNumeric, 4, 0);
      this.headlineLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.headlineLayoutPanel.Location = new System.Drawing.Point(12, 12);
      this.headlineLayoutPanel.Name = "headlineLayoutPanel";
      this.headlineLayoutPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.headlineLayoutPanel.RowCount = 1;
      this.headlineLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.headlineLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.headlineLayoutPanel.Size = new System.Drawing.Size(379, 80);
      this.headlineLayoutPanel.TabIndex = 10;
      // 
      // headlineStyleLabel
      // 
      this.headlineStyleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.headlineStyleLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
      this.headlineStyleLabel.Location = new System.Drawing.Point(3, 3);
      this.headlineStyleLabel.Name = "headlineStyleLabel";
      this.headlineStyleLabel.Size = new System.Drawing.Size(26, 66);
      this.headlineStyleLabel.TabIndex = 7;
      this.headlineStyleLabel.Values.Text = "Stil";
      // 
      // headlineSizeLabel
      // 
      this.headlineSizeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.headlineSizeLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
      this.headlineSizeLabel.Location = new System.Drawing.Point(247, 3);
      this.headlineSizeLabel.Name = "headlineSizeLabel";
      this.headlineSizeLabel.Size = new System.Drawing.Size(50, 66);
      this.headlineSizeLabel.TabIndex = 10;
      this.headlineSizeLabel.Values.Text = "Size (%)";
      // 
      // headlineTextStyleDropButton
      // 
      this.headlineTextStyleDropButton.AutoSize = true;
      this.headlineTextStyleDropButton.ButtonImageSize = new System.Drawing.Size(80, 60);
      this.headlineTextStyleDropButton.CrumbButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ListItem;
      this.headlineTextStyleDropButton.Dock = System.Windows.Forms.DockStyle.Fill;
      this.headlineTextStyleDropButton.DropDownOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
      this.headlineTextStyleDropButton.LineItems = 10;
      this.headlineTextStyleDropButton.Location = new System.Drawing.Point(35, 3);
      this.headlineTextStyleDropButton.Name = "headlineTextStyleDropButton";
      this.headlineTextStyleDropButton.RootImage = ((System.Drawing.Image)(resources.GetObject("headlineTextStyleDropButton.RootImage")));
      this.headlineTextStyleDropButton.RootText = " ";
      this.headlineTextStyleDropButton.SelectedGroup = null;
      this.headlineTextStyleDropButton.ShowImageToopTips = true;
      this.headlineTextStyleDropButton.Size = new System.Drawing.Size(98, 66);
      this.headlineTextStyleDropButton.Splitter = false;
      this.headlineTextStyleDropButton.TabIndex = 9;
      this.headlineTextStyleDropButton.UnselectedImage = null;
      this.headlineTextStyleDropButton.DropDown += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ContextPositionMenuArgs>(this.dropButton_DropDown);
      // 
      // headlineSizeNumeric
      // 
      this.headlineSizeNumeric.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.headlineSizeNumeric.AutoSize = true;
      this.headlineSizeNumeric.BackColor = System.Drawing.Color.Transparent;
      this.headlineSizeNumeric.Increment = new decimal(new int[] { 1, 0, 0, 0 });
      this.headlineSizeNumeric.Location = new System.Drawing.Point(303, 22);
      this.headlineSizeNumeric.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
      this.headlineSizeNumeric.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
      this.headlineSizeNumeric.Name = "headlineSizeNumeric";
      this.headlineSizeNumeric.ResetValue = new decimal(new int[] { 120, 0, 0, 0 });
      this.headlineSizeNumeric.Size = new System.Drawing.Size(73, 28);
      this.headlineSizeNumeric.TabIndex = 11;
      this.headlineSizeNumeric.UnitVisible = false;
      this.headlineSizeNumeric.Value = new decimal(new int[] { 120, 0, 0, 0 });
      this.headlineSizeNumeric.ValueChanged += new System.EventHandler(this.headlineSizeNumeric_ValueChanged);
      // 
      // windowManagerComponent
      // 
      this.windowManagerComponent.WindowManager = null;
      // 
      // headlineTextStyleDropButtonGear
      // 
      this.headlineTextStyleDropButtonGear.DropButton = this.headlineTextStyleDropButton;
      this.headlineTextStyleDropButtonGear.NormalImageSize = new System.Drawing.Size(48, 32);
      this.headlineTextStyleDropButtonGear.Preset = EnumValues.PresetTitelGlyphDesign;
      this.headlineTextStyleDropButtonGear.ResetButtonVisible = true;
      this.headlineTextStyleDropButtonGear.TooltipImageSize = new System.Drawing.Size(160, 120);
      this.headlineTextStyleDropButtonGear.WindowManagerComponent = this.windowManagerComponent;
      this.headlineTextStyleDropButtonGear.SelectedPresetChanged += new System.EventHandler(this.styleDropButtonGear_SelectedPresetChanged);
      // 
      // fotoTextStyleDropButtonGear
      // 
      this.fotoTextStyleDropButtonGear.DropButton = this.fotoTextStyleDropButton;
      this.fotoTextStyleDropButtonGear.NormalImageSize = new System.Drawing.Size(48, 32);
      this.fotoTextStyleDropButtonGear.Preset = EnumValues.PresetTitelGlyphDesign;
      this.fotoTextStyleDropButtonGear.ResetButtonVisible = true;
      this.fotoTextStyleDropButtonGear.TooltipImageSize = new System.Drawing.Size(160, 120);
      this.fotoTextStyleDropButtonGear.WindowManagerComponent = this.windowManagerComponent;
      this.fotoTextStyleDropButtonGear.SelectedPresetChanged += new System.EventHandler(this.styleDropButtonGear_SelectedPresetChanged);
      // 
      // fotoTextFXDropButtonGear
      // 
      this.fotoTextFXDropButtonGear.DropButton = this.fotoTextFXDropButton;
      this.fotoTextFXDropButtonGear.NormalImageSize = new System.Drawing.Size(48, 32);
      this.fotoTextFXDropButtonGear.Preset = EnumValues.PresetDiashowTextInEffect;
      this.fotoTextFXDropButtonGear.ResetButtonVisible = true;
      this.fotoTextFXDropButtonGear.TooltipImageSize = new System.Drawing.Size(160, 120);
      this.fotoTextFXDropButtonGear.WindowManagerComponent = this.windowManagerComponent;
      this.fotoTextFXDropButtonGear.SelectedPresetChanged += new System.EventHandler(this.styleDropButtonGear_SelectedPresetChanged);
      // 
      // DiashowPageText
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.AutoScroll = true;
      this.AutoScrollMinSize = new System.Drawing.Size(0, 500);
      this.Controls.Add(this.wizardPanel);
      this.Name = "DiashowPageText";
      this.Size = new System.Drawing.Size(508, 528);
      this.Load += new System.EventHandler(this.DiashowPageEffect_Load);
      ((System.ComponentModel.ISupportInitialize)(this.wizardPanel)).EndInit();
      this.wizardPanel.ResumeLayout(false);
      this.wizardPanel.PerformLayout();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fotoTextGroup.Panel)).EndInit();
      this.fotoTextGroup.Panel.ResumeLayout(false);
      this.fotoTextGroup.Panel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fotoTextGroup)).EndInit();
      this.fotoTextGroup.ResumeLayout(false);
      this.fotoTextLayoutPanel.ResumeLayout(false);
      this.fotoTextLayoutPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.headlineGroup.Panel)).EndInit();
      this.headlineGroup.Panel.ResumeLayout(false);
      this.headlineGroup.Panel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.headlineGroup)).EndInit();
      this.headlineGroup.ResumeLayout(false);
      this.headlineLayoutPanel.ResumeLayout(false);
      this.headlineLayoutPanel.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private ComponentFactory.Krypton.Toolkit.KryptonPanel wizardPanel;
    private ComponentFactory.Krypton.Toolkit.KryptonTextBox headlineTextBox;
    private melveLia.Heroglyph.UI.Components.WindowManagerComponent windowManagerComponent;
    private ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton headlineTextStyleDropButton;
    private ComponentFactory.Krypton.Toolkit.KryptonLabel headlineStyleLabel;
    private melveLia.Heroglyph.UI.Components.PresetDropButtonGearComponent headlineTextStyleDropButtonGear;
    private ComponentFactory.Krypton.Toolkit.KryptonLabel fotoTextStyleLabel;
    private ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton fotoTextStyleDropButton;
    private melveLia.Heroglyph.UI.Components.PresetDropButtonGearComponent fotoTextStyleDropButtonGear;
    private ComponentFactory.Krypton.Toolkit.KryptonGroup headlineGroup;
    private ComponentFactory.Krypton.Toolkit.KryptonCheckBox headlineCheckBox;
    private System.Windows.Forms.TableLayoutPanel headlineLayoutPanel;
    private ComponentFactory.Krypton.Toolkit.KryptonCheckBox fotoTextCheckBox;
    private ComponentFactory.Krypton.Toolkit.KryptonGroup fotoTextGroup;
    private System.Windows.Forms.TableLayoutPanel fotoTextLayoutPanel;
    private ComponentFactory.Krypton.Toolkit.KryptonCheckBox textFoileCheckBox;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private ComponentFactory.Krypton.Toolkit.KryptonLabel headlineSizeLabel;
    private melveLia.UI.Controls.NumericControl headlineSizeNumeric;
    private melveLia.UI.Controls.NumericControl fotoTextSizeNumeric;
    private ComponentFactory.Krypton.Toolkit.KryptonLabel fotoTextSizeLabel;
    private ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton fotoTextFXDropButton;
    private ComponentFactory.Krypton.Toolkit.KryptonLabel fotoTextFXLabel;
    private melveLia.UI.Controls.NumericControl fotoTextFxDurationNumeric;
    private ComponentFactory.Krypton.Toolkit.KryptonLabel fotoTextFxDurationLabel;
    private melveLia.Heroglyph.UI.Components.PresetDropButtonGearComponent fotoTextFXDropButtonGear;
  }
}
