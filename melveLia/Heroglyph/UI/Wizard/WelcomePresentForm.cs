/*
 * A Krypton-styled start dialog lets the user create a new project, open one, pick a recently used
 * file, or launch one of five creation wizards. ModalDialog builds the form and counts it as an
 * open wizard form on the WindowManager while ShowDialog runs; afterwards it clears the image
 * cache and forces a garbage collection. The constructor subscribes to
 * WindowManager.ProjectStatusChanged, and while CloseFormByNewProjectEnabled is true, any status
 * change that reports a created project closes the form. Wizard paths clear that flag first and
 * act on the wizard's result instead: on OK they close the form or fall back to a default project,
 * otherwise they discard the project unless one existed when the form opened.
 */
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Workspace;
using melveLia.Heroglyph.Model.Commands;
using melveLia.Heroglyph.Properties;
using melveLia.Heroglyph.UI.Components;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace melveLia.Heroglyph.UI.Wizard
{
  /// <summary>
  /// Welcome dialog for creating or opening a project.
  /// </summary>
  public class WelcomePresentForm : KryptonForm
  {
    #region fields

    /// <summary>
    /// Source tag passed to Protocol.PrintUser with every user-action log entry written by this
    /// form.
    /// </summary>
    private static readonly string UserActionSource = "WelcomeForm";

    private System.ComponentModel.IContainer components;
    private KryptonPanel mainPanel;
    private KryptonButton cancelButton;
    private TableLayoutPanel headTableLayoutPanel;
    private TableLayoutPanel tableLayoutProjectPanel;
    private TableLayoutPanel tableLayoutRightPanel;
    private KryptonLinkLabel projectLink02;
    private KryptonLinkLabel projectLink03;
    private KryptonLinkLabel projectLink04;
    private KryptonLinkLabel projectLink05;
    private KryptonLinkLabel projectLink06;
    private KryptonLinkLabel projectLink07;
    private KryptonLinkLabel projectLink08;
    private KryptonLinkLabel projectLink09;
    private KryptonLinkLabel projectLink10;
    private KryptonLabel recendtLabel;
    private KryptonLinkLabel createProjectButton;
    private KryptonLabel createPrjLabel;
    private ToolTip toolTip1;
    private FlowLayoutPanel flowLayoutPanel1;
    private KryptonButton routeWizardButton;
    private KryptonButton videowallWizardButton;
    private KryptonButton diashowWizardButton;
    private KryptonButton templateWizardButton;
    private KryptonLinkLabel createFormatProjectButton;
    private KryptonBorderEdge kryptonBorderEdge2;
    private KryptonLinkLabel projectOpenLink;
    private FlowLayoutPanel flowLayoutPanel3;
    private KryptonLinkLabel openExampleButton01;
    private KryptonButton scriptWizardButton;
    private TableLayoutPanel rootTableLayoutPanel;
    private KryptonLabel logoLabel;
    private KryptonManager kryptonManager1;
    private KryptonPalette kryptonPalette1;
    private Panel panel1;
    private TableLayoutPanel cmdTableLayoutPanel;

    #endregion

    #region Constructor

    /// <summary>
    /// Order matters: InitializeComponent must create the controls before LocalizeText and
    /// UpdateStat write into them.
    /// </summary>
    public WelcomePresentForm(WindowManager windowManager)
    {
      // Store references
      WindowManager = windowManager;

      InitializeComponent();

      // The Disposed handler detaches from ProjectStatusChanged; without it the WindowManager
      // would keep calling Close on a disposed form.
      Disposed += WelcomePresentForm_Disposed;

      this.WindowManager.ProjectStatusChanged += WindowManager_ProjectStatusChanged;
      this.CloseFormByNewProjectEnabled = true;
      
      // Snapshot taken before any wizard can run, so InternalDiscardProject can tell whether a
      // project existed before this dialog opened.
      this.StartedWithProject = this.WindowManager.ProjectCreated;

      SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
      SetStyle(ControlStyles.AllPaintingInWmPaint, false);

      LocalizeText();

      // Fills the recent-project links and hides the Format link in plugin mode.
      UpdateStat();
    }

    #endregion

    #region IDisposable

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void WelcomePresentForm_Disposed(object sender, EventArgs e)
    {
      Disposed -= WelcomePresentForm_Disposed;

      this.WindowManager.ProjectStatusChanged -= WindowManager_ProjectStatusChanged;
    }

    #endregion

    #region Designer

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomePresentForm));
      this.mainPanel = new KryptonPanel();
      this.rootTableLayoutPanel = new TableLayoutPanel();
      this.createProjectButton = new KryptonLinkLabel();
      this.kryptonPalette1 = new KryptonPalette(this.components);
      this.projectOpenLink = new KryptonLinkLabel();
      this.createFormatProjectButton = new KryptonLinkLabel();
      this.cancelButton = new KryptonButton();
      this.flowLayoutPanel3 = new FlowLayoutPanel();
      this.openExampleButton01 = new KryptonLinkLabel();
      this.kryptonBorderEdge2 = new KryptonBorderEdge();
      this.headTableLayoutPanel = new TableLayoutPanel();
      this.panel1 = new Panel();
      this.tableLayoutProjectPanel = new TableLayoutPanel();
      this.projectLink02 = new KryptonLinkLabel();
      this.projectLink03 = new KryptonLinkLabel();
      this.projectLink04 = new KryptonLinkLabel();
      this.projectLink05 = new KryptonLinkLabel();
      this.projectLink06 = new KryptonLinkLabel();
      this.projectLink07 = new KryptonLinkLabel();
      this.projectLink08 = new KryptonLinkLabel();
      this.projectLink09 = new KryptonLinkLabel();
      this.projectLink10 = new KryptonLinkLabel();
      this.recendtLabel = new KryptonLabel();
      this.tableLayoutRightPanel = new TableLayoutPanel();
      this.createPrjLabel = new KryptonLabel();
      this.flowLayoutPanel1 = new FlowLayoutPanel();
      this.templateWizardButton = new KryptonButton();
      this.routeWizardButton = new KryptonButton();
      this.videowallWizardButton = new KryptonButton();
      this.diashowWizardButton = new KryptonButton();
      this.scriptWizardButton = new KryptonButton();
      this.logoLabel = new KryptonLabel();
      this.toolTip1 = new ToolTip(this.components);
      this.kryptonManager1 = new KryptonManager(this.components);
      this.cmdTableLayoutPanel = new TableLayoutPanel();
      ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
      this.mainPanel.SuspendLayout();
      this.rootTableLayoutPanel.SuspendLayout();
      this.flowLayoutPanel3.SuspendLayout();
      this.headTableLayoutPanel.SuspendLayout();
      this.panel1.SuspendLayout();
      this.tableLayoutProjectPanel.SuspendLayout();
      this.tableLayoutRightPanel.SuspendLayout();
      this.flowLayoutPanel1.SuspendLayout();
      this.cmdTableLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // mainPanel
      // 
      this.mainPanel.AutoSize = true;
      this.mainPanel.Controls.Add(this.rootTableLayoutPanel);
      this.mainPanel.Controls.Add(this.logoLabel);
      this.mainPanel.Dock = DockStyle.Fill;
      this.mainPanel.Location = new Point(0, 0);
      this.mainPanel.Name = "mainPanel";
      this.mainPanel.PanelBackStyle = PaletteBackStyle.FormMain;
      this.mainPanel.Size = new Size(664, 391);
      this.mainPanel.TabIndex = 0;
      // 
      // rootTableLayoutPanel
      // 
      this.rootTableLayoutPanel.AutoSize = true;
      this.rootTableLayoutPanel.BackColor = Color.Transparent;
      this.rootTableLayoutPanel.ColumnCount = 2;
      this.rootTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.rootTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
      this.rootTableLayoutPanel.Controls.Add(this.headTableLayoutPanel, 0, 0);
      this.rootTableLayoutPanel.Controls.Add(this.cmdTableLayoutPanel, 0, 1);
      this.rootTableLayoutPanel.Controls.Add(this.kryptonBorderEdge2, 0, 2);
      this.rootTableLayoutPanel.Controls.Add(this.cancelButton, 1, 3);
      this.rootTableLayoutPanel.Controls.Add(this.flowLayoutPanel3, 0, 3);
      this.rootTableLayoutPanel.Dock = DockStyle.Fill;
      this.rootTableLayoutPanel.Location = new Point(0, 66);
      this.rootTableLayoutPanel.Name = "rootTableLayoutPanel";
      this.rootTableLayoutPanel.RowCount = 4;
      this.rootTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.rootTableLayoutPanel.RowStyles.Add(new RowStyle());
      this.rootTableLayoutPanel.RowStyles.Add(new RowStyle());
      this.rootTableLayoutPanel.RowStyles.Add(new RowStyle());
      this.rootTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.rootTableLayoutPanel.Size = new Size(664, 325);
      this.rootTableLayoutPanel.TabIndex = 12;
      // 
      // createProjectButton
      // 
      this.createProjectButton.LabelStyle = LabelStyle.BoldControl;
      this.createProjectButton.LinkBehavior = KryptonLinkBehavior.HoverUnderline;
      this.createProjectButton.LinkVisited = true;
      this.createProjectButton.Location = new Point(8, 1);
      this.createProjectButton.Margin = new Padding(8, 1, 1, 1);
      this.createProjectButton.Name = "createProjectButton";
      this.createProjectButton.Palette = this.kryptonPalette1;
      this.createProjectButton.PaletteMode = PaletteMode.Custom;
      this.createProjectButton.Size = new Size(97, 19);
      this.createProjectButton.TabIndex = 4;
      this.createProjectButton.Values.Image = global::melveLia.Heroglyph.UI.Properties.Resources.Files16;
      this.createProjectButton.Values.Text = "New Project...";
      this.createProjectButton.LinkClicked += new System.EventHandler(this.createProjectButton_LinkClicked);
      // 
      // projectOpenLink
      // 
      this.projectOpenLink.LabelStyle = LabelStyle.BoldControl;
      this.projectOpenLink.LinkBehavior = KryptonLinkBehavior.HoverUnderline;
      this.projectOpenLink.LinkVisited = true;
      this.projectOpenLink.Location = new Point(114, 1);
      this.projectOpenLink.Margin = new Padding(8, 1, 1, 1);
      this.projectOpenLink.Name = "projectOpenLink";
      this.projectOpenLink.Palette = this.kryptonPalette1;
      this.projectOpenLink.PaletteMode = PaletteMode.Custom;
      this.projectOpenLink.Size = new Size(56, 19);
      this.projectOpenLink.TabIndex = 10;
      this.projectOpenLink.Values.Image = global::melveLia.Heroglyph.UI.Properties.Resources.OpenProject16;
      this.projectOpenLink.Values.Text = "Open";
      this.projectOpenLink.LinkClicked += new System.EventHandler(this.projectOpenLink_LinkClicked);
      // 
      // createFormatProjectButton
      // 
      this.createFormatProjectButton.LabelStyle = LabelStyle.BoldControl;
      this.createFormatProjectButton.LinkBehavior = KryptonLinkBehavior.HoverUnderline;
      this.createFormatProjectButton.Location = new Point(179, 1);
      this.createFormatProjectButton.Margin = new Padding(8, 1, 1, 1);
      this.createFormatProjectButton.Name = "createFormatProjectButton";
      this.createFormatProjectButton.Palette = this.kryptonPalette1;
      this.createFormatProjectButton.PaletteMode = PaletteMode.Custom;
      this.createFormatProjectButton.Size = new Size(71, 19);
      this.createFormatProjectButton.TabIndex = 5;
      this.createFormatProjectButton.Values.Image = global::melveLia.Heroglyph.UI.Properties.Resources.VisbleEnabled16;
      this.createFormatProjectButton.Values.Text = "Format...";
      this.createFormatProjectButton.LinkClicked += new System.EventHandler(this.createFormatProjectButton_LinkClicked);
      // 
      // cancelButton
      // 
      this.cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.cancelButton.DialogResult = DialogResult.Cancel;
      this.cancelButton.Location = new Point(536, 293);
      this.cancelButton.Margin = new Padding(5);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new Size(123, 27);
      this.cancelButton.TabIndex = 0;
      this.cancelButton.Values.Text = "Cancel";
      // 
      // flowLayoutPanel3
      // 
      this.flowLayoutPanel3.AutoSize = true;
      this.flowLayoutPanel3.BackColor = Color.Transparent;
      this.flowLayoutPanel3.Controls.Add(this.openExampleButton01);
      this.flowLayoutPanel3.Dock = DockStyle.Fill;
      this.flowLayoutPanel3.Location = new Point(3, 291);
      this.flowLayoutPanel3.Name = "flowLayoutPanel3";
      this.flowLayoutPanel3.Size = new Size(525, 31);
      this.flowLayoutPanel3.TabIndex = 11;
      // 
      // openExampleButton01
      // 
      this.openExampleButton01.LabelStyle = LabelStyle.BoldControl;
      this.openExampleButton01.LinkBehavior = KryptonLinkBehavior.HoverUnderline;
      this.openExampleButton01.Location = new Point(1, 1);
      this.openExampleButton01.Margin = new Padding(1);
      this.openExampleButton01.Name = "openExampleButton01";
      this.openExampleButton01.Palette = this.kryptonPalette1;
      this.openExampleButton01.PaletteMode = PaletteMode.Custom;
      this.openExampleButton01.Size = new Size(78, 19);
      this.openExampleButton01.TabIndex = 6;
      this.openExampleButton01.Values.Image = global::melveLia.Heroglyph.UI.Properties.Resources.Colors16;
      this.openExampleButton01.Values.Text = "Features...";
      this.openExampleButton01.LinkClicked += new System.EventHandler(this.openExampleButton01_LinkClicked);
      // 
      // kryptonBorderEdge2
      // 
      this.kryptonBorderEdge2.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
      this.rootTableLayoutPanel.SetColumnSpan(this.kryptonBorderEdge2, 2);
      this.kryptonBorderEdge2.Location = new Point(3, 284);
      this.kryptonBorderEdge2.Name = "kryptonBorderEdge2";
      this.kryptonBorderEdge2.Size = new Size(658, 1);
      this.kryptonBorderEdge2.Text = "kryptonBorderEdge2";
      // 
      // headTableLayoutPanel
      // 
      this.headTableLayoutPanel.AutoSize = true;
      this.headTableLayoutPanel.BackColor = Color.Transparent;
      this.headTableLayoutPanel.ColumnCount = 3;
      this.rootTableLayoutPanel.SetColumnSpan(this.headTableLayoutPanel, 2);
      this.headTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.headTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.headTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
      this.headTableLayoutPanel.Controls.Add(this.panel1, 2, 0);
      this.headTableLayoutPanel.Controls.Add(this.tableLayoutRightPanel, 0, 0);
      this.headTableLayoutPanel.Dock = DockStyle.Fill;
      this.headTableLayoutPanel.Location = new Point(3, 3);
      this.headTableLayoutPanel.Name = "headTableLayoutPanel";
      this.headTableLayoutPanel.RowCount = 1;
      this.headTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.headTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.headTableLayoutPanel.Size = new Size(658, 248);
      this.headTableLayoutPanel.TabIndex = 1;
      // 
      // panel1
      // 
      this.panel1.AutoSize = true;
      this.panel1.BackColor = Color.FromArgb(60, 80, 80, 80);
      this.panel1.Controls.Add(this.tableLayoutProjectPanel);
      this.panel1.Controls.Add(this.recendtLabel);
      this.panel1.Dock = DockStyle.Fill;
      this.panel1.Location = new Point(456, 3);
      this.panel1.Name = "panel1";
      this.panel1.Size = new Size(199, 242);
      this.panel1.TabIndex = 2;
      // 
      // tableLayoutProjectPanel
      // 
      this.tableLayoutProjectPanel.AutoScroll = true;
      this.tableLayoutProjectPanel.AutoSize = true;
      this.tableLayoutProjectPanel.BackColor = Color.FromArgb(60, 80, 80, 80);
      this.tableLayoutProjectPanel.ColumnCount = 1;
      this.tableLayoutProjectPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tableLayoutProjectPanel.Controls.Add(this.projectLink02, 0, 1);
      this.tableLayoutProjectPanel.Controls.Add(this.projectLink03, 0, 2);
      this.tableLayoutProjectPanel.Controls.Add(this.projectLink04, 0, 3);
      this.tableLayoutProjectPanel.Controls.Add(this.projectLink05, 0, 4);
      this.tableLayoutProjectPanel.Controls.Add(this.projectLink06, 0, 5);
      this.tableLayoutProjectPanel.Controls.Add(this.projectLink07, 0, 6);
      this.tableLayoutProjectPanel.Controls.Add(this.projectLink08, 0, 7);
      this.tableLayoutProjectPanel.Controls.Add(this.projectLink09, 0, 8);
      this.tableLayoutProjectPanel.Controls.Add(this.projectLink10, 0, 9);
      this.tableLayoutProjectPanel.Dock = DockStyle.Fill;
      this.tableLayoutProjectPanel.Location = new Point(0, 34);
      this.tableLayoutProjectPanel.Name = "tableLayoutProjectPanel";
      this.tableLayoutProjectPanel.RowCount = 13;
      this.tableLayoutProjectPanel.RowStyles.Add(new RowStyle());
      this.tableLayoutProjectPanel.RowStyles.Add(new RowStyle());
      this.tableLayoutProjectPanel.RowStyles.Add(new RowStyle());
      this.tableLayoutProjectPanel.RowStyles.Add(new RowStyle());
      this.tableLayoutProjectPanel.RowStyles.Add(new RowStyle());
      this.tableLayoutProjectPanel.RowStyles.Add(new RowStyle());
      this.tableLayoutProjectPanel.RowStyles.Add(new RowStyle());
      this.tableLayoutProjectPanel.RowStyles.Add(new RowStyle());
      this.tableLayoutProjectPanel.RowStyles.Add(new RowStyle());
      this.tableLayoutProjectPanel.RowStyles.Add(new RowStyle());
      this.tableLayoutProjectPanel.RowStyles.Add(new RowStyle());
      this.tableLayoutProjectPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tableLayoutProjectPanel.RowStyles.Add(new RowStyle());
      this.tableLayoutProjectPanel.Size = new Size(199, 208);
      this.tableLayoutProjectPanel.TabIndex = 0;
      // 
      // projectLink02
      // 
      this.projectLink02.AutoSize = false;
      this.projectLink02.Dock = DockStyle.Fill;
      this.projectLink02.LabelStyle = LabelStyle.BoldControl;
      this.projectLink02.LinkBehavior = KryptonLinkBehavior.HoverUnderline;
      this.projectLink02.Location = new Point(10, 1);
      this.projectLink02.Margin = new Padding(10, 1, 1, 1);
      this.projectLink02.Name = "projectLink02";
      this.projectLink02.Palette = this.kryptonPalette1;
      this.projectLink02.PaletteMode = PaletteMode.Custom;
      this.projectLink02.Size = new Size(188, 19);
      this.projectLink02.TabIndex = 1;
      this.projectLink02.Values.Text = "Item 2";
      this.projectLink02.LinkClicked += new System.EventHandler(this.projectLink_LinkClicked);
      // 
      // projectLink03
      // 
      this.projectLink03.AutoSize = false;
      this.projectLink03.Dock = DockStyle.Fill;
      this.projectLink03.LabelStyle = LabelStyle.BoldControl;
      this.projectLink03.LinkBehavior = KryptonLinkBehavior.HoverUnderline;
      this.projectLink03.Location = new Point(10, 22);
      this.projectLink03.Margin = new Padding(10, 1, 1, 1);
      this.projectLink03.Name = "projectLink03";
      this.projectLink03.Palette = this.kryptonPalette1;
      this.projectLink03.PaletteMode = PaletteMode.Custom;
      this.projectLink03.Size = new Size(188, 19);
      this.projectLink03.TabIndex = 2;
      this.projectLink03.Values.Text = "Item 3";
      this.projectLink03.LinkClicked += new System.EventHandler(this.projectLink_LinkClicked);
      // 
      // projectLink04
      // 
      this.projectLink04.AutoSize = false;
      this.projectLink04.Dock = DockStyle.Fill;
      this.projectLink04.LabelStyle = LabelStyle.BoldControl;
      this.projectLink04.LinkBehavior = KryptonLinkBehavior.HoverUnderline;
      this.projectLink04.Location = new Point(10, 43);
      this.projectLink04.Margin = new Padding(10, 1, 1, 1);
      this.projectLink04.Name = "projectLink04";
      this.projectLink04.Palette = this.kryptonPalette1;
      this.projectLink04.PaletteMode = PaletteMode.Custom;
      this.projectLink04.Size = new Size(188, 19);
      this.projectLink04.TabIndex = 3;
      this.projectLink04.Values.Text = "Item 4";
      this.projectLink04.LinkClicked += new System.EventHandler(this.projectLink_LinkClicked);
      // 
      // projectLink05
      // 
      this.projectLink05.AutoSize = false;
      this.projectLink05.Dock = DockStyle.Fill;
      this.projectLink05.LabelStyle = LabelStyle.BoldControl;
      this.projectLink05.LinkBehavior = KryptonLinkBehavior.HoverUnderline;
      this.projectLink05.Location = new Point(10, 64);
      this.projectLink05.Margin = new Padding(10, 1, 1, 1);
      this.projectLink05.Name = "projectLink05";
      this.projectLink05.Palette = this.kryptonPalette1;
      this.projectLink05.PaletteMode = PaletteMode.Custom;
      this.projectLink05.Size = new Size(188, 19);
      this.projectLink05.TabIndex = 4;
      this.projectLink05.Values.Text = "Item 5";
      this.projectLink05.LinkClicked += new System.EventHandler(this.projectLink_LinkClicked);
      // 
      // projectLink06
      // 
      this.projectLink06.AutoSize = false;
      this.projectLink06.Dock = DockStyle.Fill;
      this.projectLink06.LabelStyle = LabelStyle.BoldControl;
      this.projectLink06.LinkBehavior = KryptonLinkBehavior.HoverUnderline;
      this.projectLink06.Location = new Point(10, 85);
      this.projectLink06.Margin = new Padding(10, 1, 1, 1);
      this.projectLink06.Name = "projectLink06";
      this.projectLink06.Palette = this.kryptonPalette1;
      this.projectLink06.PaletteMode = PaletteMode.Custom;
      this.projectLink06.Size = new Size(188, 19);
      this.projectLink06.TabIndex = 5;
      this.projectLink06.Values.Text = "Item 6";
      this.projectLink06.LinkClicked += new System.EventHandler(this.projectLink_LinkClicked);
      // 
      // projectLink07
      // 
      this.projectLink07.AutoSize = false;
      this.projectLink07.Dock = DockStyle.Fill;
      this.projectLink07.LabelStyle = LabelStyle.BoldControl;
      this.projectLink07.LinkBehavior = KryptonLinkBehavior.HoverUnderline;
      this.projectLink07.Location = new Point(10, 106);
      this.projectLink07.Margin = new Padding(10, 1, 1, 1);
      this.projectLink07.Name = "projectLink07";
      this.projectLink07.Palette = this.kryptonPalette1;
      this.projectLink07.PaletteMode = PaletteMode.Custom;
      this.projectLink07.Size = new Size(188, 19);
      this.projectLink07.TabIndex = 6;
      this.projectLink07.Values.Text = "Item 7";
      this.projectLink07.LinkClicked += new System.EventHandler(this.projectLink_LinkClicked);
      // 
      // projectLink08
      // 
      this.projectLink08.AutoSize = false;
      this.projectLink08.Dock = DockStyle.Fill;
      this.projectLink08.LabelStyle = LabelStyle.BoldControl;
      this.projectLink08.LinkBehavior = KryptonLinkBehavior.HoverUnderline;
      this.projectLink08.Location = new Point(10, 127);
      this.projectLink08.Margin = new Padding(10, 1, 1, 1);
      this.projectLink08.Name = "projectLink08";
      this.projectLink08.Palette = this.kryptonPalette1;
      this.projectLink08.PaletteMode = PaletteMode.Custom;
      this.projectLink08.Size = new Size(188, 19);
      this.projectLink08.TabIndex = 7;
      this.projectLink08.Values.Text = "Item 8";
      this.projectLink08.LinkClicked += new System.EventHandler(this.projectLink_LinkClicked);
      // 
      // projectLink09
      // 
      this.projectLink09.AutoSize = false;
      this.projectLink09.Dock = DockStyle.Fill;
      this.projectLink09.LabelStyle = LabelStyle.BoldControl;
      this.projectLink09.LinkBehavior = KryptonLinkBehavior.HoverUnderline;
      this.projectLink09.Location = new Point(10, 148);
      this.projectLink09.Margin = new Padding(10, 1, 1, 1);
      this.projectLink09.Name = "projectLink09";
      this.projectLink09.Palette = this.kryptonPalette1;
      this.projectLink09.PaletteMode = PaletteMode.Custom;
      this.projectLink09.Size = new Size(188, 19);
      this.projectLink09.TabIndex = 8;
      this.projectLink09.Values.Text = "Item 9";
      this.projectLink09.LinkClicked += new System.EventHandler(this.projectLink_LinkClicked);
      // 
      // projectLink10
      // 
      this.projectLink10.AutoSize = false;
      this.projectLink10.Dock = DockStyle.Fill;
      this.projectLink10.LabelStyle = LabelStyle.BoldControl;
      this.projectLink10.LinkBehavior = KryptonLinkBehavior.HoverUnderline;
      this.projectLink10.Location = new Point(10, 169);
      this.projectLink10.Margin = new Padding(10, 1, 1, 1);
      this.projectLink10.Name = "projectLink10";
      this.projectLink10.Palette = this.kryptonPalette1;
      this.projectLink10.PaletteMode = PaletteMode.Custom;
      this.projectLink10.Size = new Size(188, 19);
      this.projectLink10.TabIndex = 9;
      this.projectLink10.Values.Text = "Item 10";
      this.projectLink10.LinkClicked += new System.EventHandler(this.projectLink_LinkClicked);
      // 
      // recendtLabel
      // 
      this.recendtLabel.Dock = DockStyle.Top;
      this.recendtLabel.LabelStyle = LabelStyle.NormalPanel;
      this.recendtLabel.Location = new Point(0, 0);
      this.recendtLabel.Name = "recendtLabel";
      this.recendtLabel.Size = new Size(199, 34);
      this.recendtLabel.StateCommon.Padding = new Padding(4);
      this.recendtLabel.TabIndex = 2;
      this.recendtLabel.Values.Text = "Recently Used Projects";
      // 
      // tableLayoutRightPanel
      // 
      this.tableLayoutRightPanel.BackColor = Color.FromArgb(60, 80, 80, 80);
      this.tableLayoutRightPanel.ColumnCount = 1;
      this.tableLayoutRightPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tableLayoutRightPanel.Controls.Add(this.createPrjLabel, 0, 0);
      this.tableLayoutRightPanel.Controls.Add(this.flowLayoutPanel1, 0, 1);
      this.tableLayoutRightPanel.Dock = DockStyle.Fill;
      this.tableLayoutRightPanel.Location = new Point(3, 3);
      this.tableLayoutRightPanel.Name = "tableLayoutRightPanel";
      this.tableLayoutRightPanel.RowCount = 2;
      this.tableLayoutRightPanel.RowStyles.Add(new RowStyle());
      this.tableLayoutRightPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tableLayoutRightPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.tableLayoutRightPanel.Size = new Size(427, 242);
      this.tableLayoutRightPanel.TabIndex = 1;
      // 
      // createPrjLabel
      // 
      this.createPrjLabel.Dock = DockStyle.Fill;
      this.createPrjLabel.LabelStyle = LabelStyle.NormalPanel;
      this.createPrjLabel.Location = new Point(3, 3);
      this.createPrjLabel.Name = "createPrjLabel";
      this.createPrjLabel.Size = new Size(421, 28);
      this.createPrjLabel.TabIndex = 3;
      this.createPrjLabel.Values.Text = "Create Project";
      // 
      // flowLayoutPanel1
      // 
      this.flowLayoutPanel1.AutoScroll = true;
      this.flowLayoutPanel1.BackgroundImageLayout = ImageLayout.Zoom;
      this.flowLayoutPanel1.Controls.Add(this.templateWizardButton);
      this.flowLayoutPanel1.Controls.Add(this.routeWizardButton);
      this.flowLayoutPanel1.Controls.Add(this.videowallWizardButton);
      this.flowLayoutPanel1.Controls.Add(this.diashowWizardButton);
      this.flowLayoutPanel1.Controls.Add(this.scriptWizardButton);
      this.flowLayoutPanel1.Dock = DockStyle.Fill;
      this.flowLayoutPanel1.Location = new Point(0, 34);
      this.flowLayoutPanel1.Margin = new Padding(0);
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";
      this.flowLayoutPanel1.Size = new Size(427, 208);
      this.flowLayoutPanel1.TabIndex = 6;
      // 
      // templateWizardButton
      // 
      this.templateWizardButton.AutoSize = true;
      this.templateWizardButton.ButtonStyle = ButtonStyle.NavigatorOverflow;
      this.templateWizardButton.Location = new Point(3, 3);
      this.templateWizardButton.MinimumSize = new Size(64, 0);
      this.templateWizardButton.Name = "templateWizardButton";
      this.templateWizardButton.Size = new Size(70, 87);
      this.templateWizardButton.StateCommon.Border.Color1 = Color.DimGray;
      this.templateWizardButton.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
      this.templateWizardButton.StateCommon.Content.Padding = new Padding(2);
      this.templateWizardButton.StateCommon.Content.ShortText.TextV = PaletteRelativeAlign.Far;
      this.templateWizardButton.TabIndex = 3;
      this.templateWizardButton.Values.Image = global::melveLia.Heroglyph.UI.Properties.Resources.Template3Project64;
      this.templateWizardButton.Values.Text = "Template";
      this.templateWizardButton.Click += new System.EventHandler(this.templateWizardButton_Click);
      // 
      // routeWizardButton
      // 
      this.routeWizardButton.AutoSize = true;
      this.routeWizardButton.ButtonStyle = ButtonStyle.NavigatorOverflow;
      this.routeWizardButton.Location = new Point(79, 3);
      this.routeWizardButton.MinimumSize = new Size(64, 0);
      this.routeWizardButton.Name = "routeWizardButton";
      this.routeWizardButton.Size = new Size(70, 87);
      this.routeWizardButton.StateCommon.Border.Color1 = Color.DimGray;
      this.routeWizardButton.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
      this.routeWizardButton.StateCommon.Content.Padding = new Padding(2);
      this.routeWizardButton.StateCommon.Content.ShortText.TextV = PaletteRelativeAlign.Far;
      this.routeWizardButton.TabIndex = 0;
      this.routeWizardButton.Values.Image = global::melveLia.Heroglyph.UI.Properties.Resources.Route64;
      this.routeWizardButton.Values.Text = "Route";
      this.routeWizardButton.Click += new System.EventHandler(this.routeWizardButton_Click);
      // 
      // videowallWizardButton
      // 
      this.videowallWizardButton.AutoSize = true;
      this.videowallWizardButton.ButtonStyle = ButtonStyle.NavigatorOverflow;
      this.videowallWizardButton.Location = new Point(155, 3);
      this.videowallWizardButton.MinimumSize = new Size(64, 0);
      this.videowallWizardButton.Name = "videowallWizardButton";
      this.videowallWizardButton.Size = new Size(70, 87);
      this.videowallWizardButton.StateCommon.Border.Color1 = Color.DimGray;
      this.videowallWizardButton.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
      this.videowallWizardButton.StateCommon.Content.Padding = new Padding(2);
      this.videowallWizardButton.StateCommon.Content.ShortText.TextV = PaletteRelativeAlign.Far;
      this.videowallWizardButton.TabIndex = 1;
      this.videowallWizardButton.Values.Image = global::melveLia.Heroglyph.UI.Properties.Resources.VideoWall64;
      this.videowallWizardButton.Values.Text = "Videowall";
      this.videowallWizardButton.Click += new System.EventHandler(this.videowallWizardButton_Click);
      // 
      // diashowWizardButton
      // 
      this.diashowWizardButton.AutoSize = true;
      this.diashowWizardButton.ButtonStyle = ButtonStyle.NavigatorOverflow;
      this.diashowWizardButton.Location = new Point(231, 3);
      this.diashowWizardButton.MinimumSize = new Size(64, 0);
      this.diashowWizardButton.Name = "diashowWizardButton";
      this.diashowWizardButton.Size = new Size(70, 87);
      this.diashowWizardButton.StateCommon.Border.Color1 = Color.DimGray;
      this.diashowWizardButton.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
      this.diashowWizardButton.StateCommon.Content.Padding = new Padding(2);
      this.diashowWizardButton.StateCommon.Content.ShortText.TextV = PaletteRelativeAlign.Far;
      this.diashowWizardButton.TabIndex = 2;
      this.diashowWizardButton.Values.Image = global::melveLia.Heroglyph.UI.Properties.Resources.Diashow64;
      this.diashowWizardButton.Values.Text = "Diashow";
      this.diashowWizardButton.Click += new System.EventHandler(this.diashowWizardButton_Click);
      // 
      // scriptWizardButton
      // 
      this.scriptWizardButton.AutoSize = true;
      this.scriptWizardButton.ButtonStyle = ButtonStyle.NavigatorOverflow;
      this.scriptWizardButton.Location = new Point(307, 3);
      this.scriptWizardButton.MinimumSize = new Size(64, 0);
      this.scriptWizardButton.Name = "scriptWizardButton";
      this.scriptWizardButton.Size = new Size(70, 87);
      this.scriptWizardButton.StateCommon.Border.Color1 = Color.DimGray;
      this.scriptWizardButton.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
      this.scriptWizardButton.StateCommon.Content.Padding = new Padding(2);
      this.scriptWizardButton.StateCommon.Content.ShortText.TextV = PaletteRelativeAlign.Far;
      this.scriptWizardButton.TabIndex = 4;
      this.scriptWizardButton.Values.Image = global::melveLia.Heroglyph.UI.Properties.Resources.DrawPen64;
      this.scriptWizardButton.Values.Text = "Script";
      this.scriptWizardButton.Click += new System.EventHandler(this.scriptWizardButton_Click);
      // 
      // logoLabel
      // 
      this.logoLabel.Dock = DockStyle.Top;
      this.logoLabel.Location = new Point(0, 0);
      this.logoLabel.Name = "logoLabel";
      this.logoLabel.Size = new Size(664, 66);
      this.logoLabel.StateCommon.Image.ImageH = PaletteRelativeAlign.Far;
      this.logoLabel.TabIndex = 10;
      this.logoLabel.Values.Image = ((Image)(resources.GetObject("logoLabel.Values.Image")));
      this.logoLabel.Values.Text = "";
      // 
      // kryptonManager1
      // 
      this.kryptonManager1.GlobalPaletteMode = PaletteModeManager.Office2010Black;
      // 
      // cmdTableLayoutPanel
      // 
      this.cmdTableLayoutPanel.AutoSize = true;
      this.cmdTableLayoutPanel.ColumnCount = 3;
      this.cmdTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
      this.cmdTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
      this.cmdTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
      this.cmdTableLayoutPanel.Controls.Add(this.createProjectButton, 0, 0);
      this.cmdTableLayoutPanel.Controls.Add(this.projectOpenLink, 1, 0);
      this.cmdTableLayoutPanel.Controls.Add(this.createFormatProjectButton, 2, 0);
      this.cmdTableLayoutPanel.Location = new Point(3, 257);
      this.cmdTableLayoutPanel.Name = "cmdTableLayoutPanel";
      this.cmdTableLayoutPanel.RowCount = 1;
      this.cmdTableLayoutPanel.RowStyles.Add(new RowStyle());
      this.cmdTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.cmdTableLayoutPanel.Size = new Size(251, 21);
      this.cmdTableLayoutPanel.TabIndex = 13;
      // 
      // WelcomePresentForm
      // 
      this.AllowFormChrome = false;
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.None;
      this.AutoSize = true;
      this.CancelButton = this.cancelButton;
      this.ClientSize = new Size(664, 391);
      this.Controls.Add(this.mainPanel);
      this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "WelcomePresentForm";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.StateCommon.Back.Draw = InheritBool.True;
      this.Text = "Title";
      this.Load += new System.EventHandler(this.WelcomePresentForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
      this.mainPanel.ResumeLayout(false);
      this.mainPanel.PerformLayout();
      this.rootTableLayoutPanel.ResumeLayout(false);
      this.rootTableLayoutPanel.PerformLayout();
      this.flowLayoutPanel3.ResumeLayout(false);
      this.flowLayoutPanel3.PerformLayout();
      this.headTableLayoutPanel.ResumeLayout(false);
      this.headTableLayoutPanel.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.tableLayoutProjectPanel.ResumeLayout(false);
      this.tableLayoutRightPanel.ResumeLayout(false);
      this.tableLayoutRightPanel.PerformLayout();
      this.flowLayoutPanel1.ResumeLayout(false);
      this.flowLayoutPanel1.PerformLayout();
      this.cmdTableLayoutPanel.ResumeLayout(false);
      this.cmdTableLayoutPanel.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
    
    #region Visuals

    /// <summary>
    /// Ignore all background drawing with transparent label.
    /// </summary>
    /// <param name="e">Event arguments.</param>
    protected override void OnPaintBackground(PaintEventArgs e)
    {
      // Do nothing
    }

    /// <summary>
    /// Runs from Load, after the constructor has already put localized text into the labels. Each
    /// auto-sized label is fixed at the preferred size measured at that moment. The recent-project
    /// links are not in this list because the designer already sets their AutoSize to false.
    /// </summary>
    private void FlickerWorkaround()
    {
      // Concat all link labels 
      KryptonLinkLabel[] linklabels = new KryptonLinkLabel[] 
      { 
        this.createProjectButton, 
        this.projectOpenLink, 
        this.createFormatProjectButton,
        this.openExampleButton01
      };

      foreach (KryptonLinkLabel linklabel in linklabels)
      {
        if (linklabel.AutoSize)
        {
          Size preferredSize = linklabel.PreferredSize;
          linklabel.AutoSize = false;
          linklabel.Size = preferredSize;
        }
      }
    }

    #endregion

    #region Public

    /// <summary>
    /// Access the associated WindowManager instance.
    /// </summary>
    public WindowManager WindowManager { get; private set; }

    /// <summary>
    /// True when WindowManager.ProjectCreated was already set at construction time.
    /// </summary>
    private bool StartedWithProject { get; set; }
    /// <summary>
    /// When true, ProjectStatusChanged closes the form as soon as a project exists. The wizard
    /// paths set it to false so that the wizard's DialogResult decides what happens.
    /// </summary>
    private bool CloseFormByNewProjectEnabled { get; set; }

    #endregion

    #region Static

    /// <summary>
    /// Display the form as a modal dialog form.
    /// </summary>
    /// <param name="parent">Dialog parent.</param>
    /// <param name="windowManager">Standard interfaces.</param>
    public static DialogResult ModalDialog(Control parent, WindowManager windowManager)
    {
      // Throws NullReferenceException carrying the parameter name, not ArgumentNullException.
      if (windowManager == null)
      {
        throw new NullReferenceException("windowManager");
      }

      // Cancel is returned when constructing or showing the form throws.
      DialogResult result = DialogResult.Cancel;

      try
      {
        Form parentForm = null;

        using (WelcomePresentForm newForm = new WelcomePresentForm(windowManager))
        {
          if (parentForm != null)
          {
            parentForm.Visible = false;
          }

          newForm.ShowInTaskbar = true;

          melveLia.UI.Protocol.PrintUser(UserActionSource, "Show Form");

          try
          {
            // The increment and the decrement in finally are paired, so the open-wizard count is
            // restored even when ShowDialog throws.
            windowManager.IncrementOpenWizardFormCount();

            result = newForm.ShowDialog(parent);
          }
          catch (Exception ex)
          {					
            if (parentForm != null)
            {
              parentForm.Visible = true;
            }

            // Inside this static method the name resolves to the WindowManager type, so this calls
            // its static HandleError rather than an instance method.
            WindowManager.HandleError(ex);
          }
          finally
          {
            windowManager.DecrementOpenWizardFormCount();
          }

          // Runs only after the dialog and any wizard it launched have closed. It empties the
          // shared image cache and waits for finalizers so their resources are released before
          // control returns to the caller.
          windowManager.ImageCache.Clear();
          System.GC.Collect();
          System.GC.WaitForPendingFinalizers();

          if (parentForm != null)
          {
            parentForm.Visible = true;
          }
        }
      }
      catch (Exception ex)
      {
        // This outer catch also covers exceptions thrown by the form's constructor.
        WindowManager.HandleError(ex);
      }

      return result;
    }

    #endregion

    #region Implementation

    /// <summary>
    /// Replaces the designer's placeholder texts. The Format link gets " ..." appended to the
    /// localized video-format text, and the recent-project links are filled separately.
    /// </summary>
    private void LocalizeText()
    {
      this.Text = this.WindowManager.LocalizedText(EnumTxt.ApplicationName);
      this.createProjectButton.Text = this.WindowManager.LocalizedLabelText(EnumValues.NewProject);
      this.createFormatProjectButton.Text = this.WindowManager.LocalizedText(EnumTxt.VideoFormat) + " ...";
      this.cancelButton.Text = this.WindowManager.LocalizedText(EnumTxt.Cancel);
      this.projectOpenLink.Text = this.WindowManager.LocalizedLabelText(EnumValues.OpenProject);
      this.routeWizardButton.Text = this.WindowManager.LocalizedLabelText(EnumValues.OpenInsertRouteWizard);
      this.diashowWizardButton.Text = this.WindowManager.LocalizedLabelText(EnumValues.OpenInsertDiashowWizard);
      this.videowallWizardButton.Text = this.WindowManager.LocalizedLabelText(EnumValues.OpenInsertVideowallWizard);
      this.templateWizardButton.Text = this.WindowManager.LocalizedLabelText(EnumValues.OpenInsertCollectionWizard);
      this.createPrjLabel.Text = this.WindowManager.LocalizedText(EnumTxt.Welcome_CreateProject);
      this.recendtLabel.Text = this.WindowManager.LocalizedText(EnumTxt.Welcome_RecentlyUsedProjects);
      this.openExampleButton01.Text = this.WindowManager.LocalizedText(EnumTxt.Welcome_Sample1);
      this.scriptWizardButton.Text = this.WindowManager.LocalizedLabelText(EnumValues.OpenInsertScriptWizard);
    }

    private void UpdateStat()
    {
      UpdateRecentProjectLinks();
      // PluginMode hides only the Format link; all other actions stay visible.
      createFormatProjectButton.Visible = !this.WindowManager.PluginMode;
    }

    /// <summary>
    /// Nine link slots show the recent documents in list order. Tag holds the full path and the
    /// text shows only the file name.
    /// </summary>
    private void UpdateRecentProjectLinks()
    {
      KryptonLinkLabel[] links = new KryptonLinkLabel[] 
      { 
        this.projectLink02, 
        this.projectLink03, 
        this.projectLink04,
        this.projectLink05,
        this.projectLink06,
        this.projectLink07,
        this.projectLink08,
        this.projectLink09,
        this.projectLink10,
      };

      try
      {
        int index = 0;
        // A cursor over the RecentDocuments value. Begin returns false for an empty list, in which
        // case every link stays hidden.
        melveLiaIntuiUiV1.IGenomeValue values = this.WindowManager.Values[EnumValues.RecentDocuments];

        foreach (KryptonLinkLabel link in links)
        {
          // All links are hidden first so that no entry from an earlier fill stays visible.
          link.Visible = false;
        }

        if (values.Begin())
        {
          do
          {
            string filename = values.ReadString("Filename");

            links[index].Visible = true;
            links[index].Tag = filename;
            links[index].Text = Path.GetFileName(filename);
            
            // Next() is tested first, so the list ending stops the loop without advancing. For
            // example, 3 entries show links 02 to 04. With 12 entries, the loop breaks when
            // ++index reaches 9, so only the first nine are shown.
            if (!values.Next() || (++index >= links.Length))
            {
              break;
            }
          }
          while (true);
        }
      }
      catch (Exception ex)
      {
        // Links filled before the error stay visible; the rest stay hidden.
        WindowManager.HandleError(ex);
      }
    }

    #endregion
		
    #region Handlers
    
    private void InternalAutoCloseForm()
    {
      // If the project wssn't created at this point, this indicates the user
      // has cancelled form with pressing 'Close' or 'ESC'. A default project wiil
      // be created in this case.
      if (this.WindowManager.ProjectCreated)
      {
        this.Close();
        return;
      }

      // In this branch the method does not close the form itself. It closes only if
      // ProjectStatusChanged later fires while CloseFormByNewProjectEnabled is true.
      this.WindowManager.DefaultProject();
    }

    /// <summary>
    /// Discards only when the dialog opened without a project, so a cancelled wizard never throws
    /// away a project the user already had.
    /// </summary>
    private void InternalDiscardProject()
    {
      if (!StartedWithProject)
      {
        this.WindowManager.DiscardProject();
      }
    }

    /// <summary>
    /// Appends the given file into the current project via PerformAppendProject under a wait
    /// cursor, with auto-close re-enabled.
    /// </summary>
    private void AnonymusLoadProject(string fileName)
    {
      this.CloseFormByNewProjectEnabled = true;

      using (new WaitCursorSpan())
      {
        this.WindowManager.PerformAppendProject(fileName);
      }
    }

    /// <summary>
    /// Opens the file under a wait cursor. The form closes through ProjectStatusChanged once a
    /// project is reported as created.
    /// </summary>
    private void LoadProject(string fileName)
    {
      this.CloseFormByNewProjectEnabled = true;

      using (new WaitCursorSpan())
      {
        this.WindowManager.OpenProject(fileName);
      }
    }

    /// <summary>
    /// Runs the shared OpenProject command and relies on the status event to close the form.
    /// </summary>
    private void OpenProject()
    {
      this.CloseFormByNewProjectEnabled = true;
      this.WindowManager.ExecuteCommand(EnumValues.OpenProject);
    }

    /// <summary>
    /// Creates a project without a format dialog (false), then closes the form or falls back to
    /// DefaultProject.
    /// </summary>
    private void NewProject()
    {
      this.CloseFormByNewProjectEnabled = true;

      this.WindowManager.PerformNewProject(false);

      InternalAutoCloseForm();
    }

    /// <summary>
    /// Passing true shows the format choice with this form as owner. OK closes the form; any other
    /// result discards the project unless one existed at startup.
    /// </summary>
    private void NewProjectFormat()
    {
      this.CloseFormByNewProjectEnabled = true;

      DialogResult result = this.WindowManager.PerformNewProject(this, 
        true);

      if (result == DialogResult.OK)
      {
        InternalAutoCloseForm();
      }
      else
      {
        InternalDiscardProject();
      }
    }

    /// <summary>
    /// Auto-close is turned off before the wizard runs, so a project created inside the wizard does
    /// not close this form underneath it. The wizard's result then decides between closing and
    /// discarding. The four wizard methods below follow the same pattern.
    /// </summary>
    private void OpenRouteWizard()
    {
      this.CloseFormByNewProjectEnabled = false;
      DialogResult result = this.WindowManager.PerformOpenRouteWizard(this, true);

      if (result == DialogResult.OK)
      {
        InternalAutoCloseForm();
      }
      else
      {
        InternalDiscardProject();
      }
    }

    /// <summary>
    /// Same pattern as OpenRouteWizard, using the diashow wizard.
    /// </summary>
    private void OpenDiashowWizard()
    {
      this.CloseFormByNewProjectEnabled = false;
      DialogResult result = this.WindowManager.PerformOpenDiashowWizard(this, true);

      if (result == DialogResult.OK)
      {
        InternalAutoCloseForm();
      }
      else
      {
        InternalDiscardProject();
      }
    }

    /// <summary>
    /// Same pattern as OpenRouteWizard, using the videowall wizard.
    /// </summary>
    private void OpenVideowallWizard()
    {
      this.CloseFormByNewProjectEnabled = false;
      DialogResult result = this.WindowManager.PerformOpenVideowallWizard(this, true);

      if (result == DialogResult.OK)
      {
        InternalAutoCloseForm();
      }
      else
      {
        InternalDiscardProject();
      }
    }

    /// <summary>
    /// Same pattern, launched through PerformOpenProductionWizard.
    /// </summary>
    private void OpenTemplateWizard()
    {
      this.CloseFormByNewProjectEnabled = false;
      DialogResult result = this.WindowManager.PerformOpenProductionWizard(this, true);

      if (result == DialogResult.OK)
      {
        InternalAutoCloseForm();
      }
      else
      {
        InternalDiscardProject();
      }
    }

    /// <summary>
    /// Same pattern, opening the assortment wizard with the script-assortment selector.
    /// </summary>
    private void OpenScriptWizard()
    {
      this.CloseFormByNewProjectEnabled = false;
      DialogResult result = this.WindowManager.PerformOpenAssortmentWizard(this, EnumValues.WizardInsertScriptAssortments, true);

      if (result == DialogResult.OK)
      {
        InternalAutoCloseForm();
      }
      else
      {
        InternalDiscardProject();
      }
    }

    #endregion

    #region Handlers

    /// <summary>
    /// Fires for any project status change, but closes the form only when auto-close is enabled and
    /// a project now exists.
    /// </summary>
    void WindowManager_ProjectStatusChanged(object sender, NotifyArgs e)
    {
      if (CloseFormByNewProjectEnabled && this.WindowManager.ProjectCreated)
      {
        this.Close();
      }
    }

    private void WelcomePresentForm_Load(object sender, EventArgs e)
    {
      // Skipped in the designer so that label sizes are not frozen while the form is being edited.
      if (!this.DesignMode)
      {
        FlickerWorkaround();
      }
    }

    private void projectLink_LinkClicked(object sender, EventArgs e)
    { 
      melveLia.UI.Protocol.PrintUser(UserActionSource, "Open recently Project clicked"); 
      KryptonLinkLabel filenameLink = (KryptonLinkLabel)sender;
      // Only visible links can be clicked, and UpdateRecentProjectLinks has set Tag to the full
      // path on each of those.
      LoadProject((string)filenameLink.Tag);
    }

    private void createProjectButton_LinkClicked(object sender, EventArgs e)
    {
      melveLia.UI.Protocol.PrintUser(UserActionSource, "Create Project clicked"); 
      this.NewProject();
    }

    private void routeWizardButton_Click(object sender, EventArgs e)
    {
      melveLia.UI.Protocol.PrintUser(UserActionSource, "Open Route-Wizard clicked"); 
      this.OpenRouteWizard();
    }

    private void diashowWizardButton_Click(object sender, EventArgs e)
    {
      melveLia.UI.Protocol.PrintUser(UserActionSource, "Open Diashow-Wizard clicked"); 
      OpenDiashowWizard();
    }

    private void videowallWizardButton_Click(object sender, EventArgs e)
    {
      melveLia.UI.Protocol.PrintUser(UserActionSource, "Open Videowall-Wizard clicked"); 
      OpenVideowallWizard();
    }

    private void templateWizardButton_Click(object sender, EventArgs e)
    {
      melveLia.UI.Protocol.PrintUser(UserActionSource, "Open Template-Wizard clicked"); 
      OpenTemplateWizard();
    }

    private void scriptWizardButton_Click(object sender, EventArgs e)
    {
      melveLia.UI.Protocol.PrintUser(UserActionSource, "Open Script-Wizard clicked");
      OpenScriptWizard();
    }

    private void createFormatProjectButton_LinkClicked(object sender, EventArgs e)
    {
      melveLia.UI.Protocol.PrintUser(UserActionSource, "New Format clicked");
      NewProjectFormat();
    }

    private void projectOpenLink_LinkClicked(object sender, EventArgs e)
    {
      melveLia.UI.Protocol.PrintUser(UserActionSource, "Load Project clicked"); 
      OpenProject();
    }

    /// <summary>
    /// The example is appended to the current project through AnonymusLoadProject rather than
    /// opened as a new project.
    /// </summary>
    private void openExampleButton01_LinkClicked(object sender, EventArgs e)
    {
      melveLia.UI.Protocol.PrintUser(UserActionSource, "Expamle #1 clicked"); 

      // Add all files to project.
      this.AnonymusLoadProject(@"tl\model\project\Heroglyph4.hprj");
    }

    #endregion
  }
}
