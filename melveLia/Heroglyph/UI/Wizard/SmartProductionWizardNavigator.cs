/*
 * Hosts a wizard navigator whose wizard is a SmartProductionWizard, and re-raises that wizard's
 * Start, Canceled, Finished and UnhandledNextPage events, plus its UnhandledBackPage as
 * GoBackPage, with this control as sender. The designer code wires a production gear component to
 * a preset list, a preview, a behavior editor and project options. This control mirrors the gear's
 * presets and bundles in header descriptions and in bundle navigation buttons. Setting
 * WindowManager passes it on to the wizard and the shared window manager component, localizes the
 * headers, and in developer mode attaches a menu that renames preset files to flag them. After
 * Load, a timer delays linking the list box to the gear, and each resize schedules a delayed
 * splitter nudge.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using melveLia;
using melveLia.UI;
using melveLia.UI.Video;

using melveLia.UI.KryptonWizard;
using melveLia.UI.KryptonWizard.ButtonSpec;
using melveLia.Heroglyph.UI.Productions;
using melveLia.Heroglyph.UI.Components;
using melveLia.Heroglyph.UI.Controls;
using melveLia.UI.Picture;

using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;


namespace melveLia.Heroglyph.UI.Wizard
{
	public class SmartProductionWizardNavigator : UserControl, IWindowManagerRef, IWizardWizardNavigatorRef, IPerformObject
	{
    /// <summary>
    /// Wizard currently attached to wizardNavigator, cast to SmartProductionWizard; null when the
    /// navigator holds another wizard type, in which case no events are relayed.
    /// </summary>
    private SmartProductionWizard mWizard;

    /// <summary>
    /// Component this control registers itself with through the WindowManagerComponent property;
    /// separate from the designer-created windowManagerComponent field.
    /// </summary>
    private WindowManagerComponent mWindowManagerComponent;
    private WindowManager mWindowManager;

		/// <summary>
		/// Format that Perform uses to create a new project; Perform does nothing while it is null.
		/// </summary>
		private VideoFormat mVideoFormat;

    public SmartProductionWizardNavigator()
    {
      InitializeComponent();
      // Detaches from the navigator and wizard and drops external subscribers when the control is
      // disposed.
      Disposed += NavigatorControl_Disposed;

      wizardNavigator.WizardChanged += wizardNavigator_WizardChanged;
      resetNavigatorButtonSpec.Navigation = wizardNavigator;
      previewNavigatorButtonSpec.Navigation = wizardNavigator;
      // InitializeComponent assigns wizardNavigator.Wizard before WizardChanged is subscribed on
      // the line above, so the initial wizard must be picked up and hooked here.
      mWizard = wizardNavigator.Wizard as SmartProductionWizard;
      if (mWizard != null)
        InstallWizardEvents(mWizard);

			previewImageList.Decoraters.Add(new ImageTimeCursorDecor());
    }

    /// <summary>
    /// Clears every public event so that handlers from outside are no longer referenced by this
    /// disposed control.
    /// </summary>
    private void NavigatorControl_Disposed(object sender, EventArgs e)
    {
			wizardNavigator.WizardChanged -= wizardNavigator_WizardChanged;
			if (mWizard != null)
				UninstallWizardEvents(mWizard);
			mWizard = null;
			Canceled = null;
      Finished = null;
      Start = null;
      UnhandledNextPage = null;
      GoBackPage = null;
    }

    /// <summary>
    /// Must stay symmetric with UninstallWizardEvents, or a replaced wizard would keep calling into
    /// this control.
    /// </summary>
    private void InstallWizardEvents(WizardComponent wizard)
    {
      wizard.Start += Wizard_Start;
      wizard.Canceled += Wizard_Canceled;
      wizard.Finished += Wizard_Finished;
      wizard.UnhandledNextPage += Wizard_UnhandledNextPage;
    }

    private void UninstallWizardEvents(WizardComponent wizard)
    {
      wizard.Start -= Wizard_Start;
      wizard.Canceled -= Wizard_Canceled;
      wizard.Finished -= Wizard_Finished;
      wizard.UnhandledNextPage -= Wizard_UnhandledNextPage;
    }







		/// <summary>
		/// Raised with this control as sender when the attached wizard raises its Canceled event.
		/// </summary>
		[Category("Wizard")]
		public event EventHandler Canceled;
		
		[Category("Wizard")]
		public event EventHandler Finished;
		
		[Category("Wizard")]
		public event EventHandler Start;
		
		[Category("Wizard")]
		public event EventHandler UnhandledNextPage;

		[Category("Wizard")]
		public event EventHandler GoBackPage;


    /// <summary>
    /// Null when no SmartProductionWizard is attached to the navigator.
    /// </summary>
    public Production Production
    {
      [System.Diagnostics.DebuggerStepThrough()]
      get { return (mWizard != null ? mWizard.Production : null); }
    }


    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WindowManager WindowManager
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get { return mWindowManager; }
			// Order matters: the wizard gets the value first, then the value is stored so
			// LocalizeText can read it, and the shared component is updated last; a null value
			// skips localizing and the developer menu.
			set
			{
        if(mWizard != null)
          mWizard.WindowManager = value;

        mWindowManager = value;
        if (mWindowManager != null)
        {
          if (mWindowManager.Developer)
            productionPresetListBox.KryptonContextMenu = listBoxContextMenu;
          LocalizeText();
        }
        windowManagerComponent.WindowManager = value;
			}
		}

		[Category("Definition")]
		[DefaultValue(null)]
		public WindowManagerComponent WindowManagerComponent
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get { return mWindowManagerComponent; }
			// Removes this control from the previous component before adding it to the new one, so
			// the control is never registered with two components.
			set 
			{
				if (mWindowManagerComponent != null)
					mWindowManagerComponent.Remove(this);

				mWindowManagerComponent = value; 

				if (mWindowManagerComponent != null)
					mWindowManagerComponent.Add(this);
			}
		}
    
    /// <summary>
    /// Needs a non-null WindowManager; it is only called from the WindowManager setter after that
    /// check.
    /// </summary>
    private void LocalizeText()
    {
      presetListHeader.Text = this.WindowManager.LocalizedText(EnumTxt.Presets);
      customizeHeader.Text = this.WindowManager.LocalizedText(EnumTxt.Customize);
    }

		/// <summary>
		/// Shows one-based positions, e.g. SelectedPresetIndex 2 with 10 presets gives "3/10";
		/// presets are counted with Count, bundles (an array) with Length.
		/// </summary>
		private void UpdateHeader()
		{
      if(productionGear.Presets != null )
        presetListHeader.Values.Description = string.Format("{0}/{1}", productionGear.SelectedPresetIndex + 1, productionGear.Presets.Count);
      if(productionGear.Bundles != null)
        previewHeader.Values.Description = string.Format("{0}/{1}", productionGear.SelectedBundleIndex + 1, productionGear.Bundles.Length);
      if(productionGear.SelectedPreset == null )
        customizeHeader.Values.Description = "";          
      else
        customizeHeader.Values.Description = System.IO.Path.GetFileName( productionGear.SelectedPreset.FileName);
		}

    /// <summary>
    /// Both items are disabled with no selection; otherwise exactly one is enabled: "Solved" when
    /// the file name carries the Issue marker, "Issue" for any other marker.
    /// </summary>
    private void UpdateDeveloperContextmenu()
    { 
      PresetProject preproject = productionPresetListBox.SelectedPreset;
      markAsIssueMenuItem.Enabled = false;
      markAsSolvedMenuItem.Enabled = false;
      if (preproject != null)
      {
        ConditionMarker marker = Ut.MarkerFromFileName(preproject.FileName);
        markAsIssueMenuItem.Enabled = marker != ConditionMarker.Issue;
        markAsSolvedMenuItem.Enabled = marker == ConditionMarker.Issue;
      }
    }
  
    /// <summary>
    /// Renames the preset file on disk so that its name carries the marker; any failure is written
    /// to the protocol and shown in a message box.
    /// </summary>
    private void MarkSelectedPreset(ConditionMarker marker)
    {
      try
      {
        PresetProject preproject = productionPresetListBox.SelectedPreset;
        ConditionMarker newmarker = Ut.MarkerFromFileName(preproject.FileName);
        // Skips the rename when the file already carries the requested marker. The file is moved
        // before FileName is updated, so a failed move leaves the preset pointing at its old name.
        if (newmarker != marker)
        {
          string newfile = Ut.ChangeMarkerFromFileName(preproject.FileName, marker);
          System.IO.File.Move(preproject.FileName, newfile);
          preproject.FileName = newfile;
          productionPresetListBox.RefreshSelectedItem();
        }
      }
      catch(Exception exc)
      {
        Protocol.WriteException(exc);
        MessageBox.Show(exc.Message);
      }
    }

    /// <summary>
    /// The three bundle buttons appear only with more than one bundle; with exactly one bundle, or
    /// none, all three are hidden.
    /// </summary>
    private void UpdateBundelStates()
    {
      if(productionGear.Bundles != null && productionGear.Bundles.Length > 1 )
      {
        nextBundleButtonSpecAny.Visible = true;
        predBundleButtonSpecAny.Visible = true;
        contextBundleButtonSpecAny.Visible = true;
        nextBundleButtonSpecAny.Enabled = productionGear.HasNextBundle ? ButtonEnabled.True : ButtonEnabled.False;
        predBundleButtonSpecAny.Enabled = productionGear.HasPredBundle ? ButtonEnabled.True : ButtonEnabled.False;
      }
      else
      {
        nextBundleButtonSpecAny.Visible = false;
        predBundleButtonSpecAny.Visible = false;
        contextBundleButtonSpecAny.Visible = false;
      }
    }

    /// <summary>
    /// Rebuilds the bundle items each time the menu opens. Each item's Tag carries its assortment
    /// for BundlesContextMenu_Click, and the currently selected bundle is checked.
    /// </summary>
    private void UpdateBundlesContextMenu()
    {
      bundlesContextMenuItems.Items.Clear();
      if(productionGear.Bundles != null)
      {
        foreach (WizardAssortmentInfo assortment in productionGear.Bundles)
        {
          KryptonContextMenuItem contextMenuItem = new KryptonContextMenuItem(assortment.Text);
          contextMenuItem.Click += BundlesContextMenu_Click;
          contextMenuItem.Tag = assortment;
          contextMenuItem.ExtraText = string.Format("({0})", assortment.ClusterText);
          contextMenuItem.Checked = assortment == productionGear.SelectedBundle;

          contextMenuItem.StateNormal.ItemTextStandard.LongText.Color1 = Color.Silver;

          bundlesContextMenuItems.Items.Add(contextMenuItem);
        }
      }
    }






    public WizardNavigator WizardNavigator
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get { return wizardNavigator; }
		}

		/// <summary>
		/// Moves the relayed event subscriptions from the old wizard to the new one whenever the
		/// navigator's wizard is replaced.
		/// </summary>
		private void wizardNavigator_WizardChanged(object sender, System.EventArgs e)
		{
			if (mWizard != null)
				UninstallWizardEvents(mWizard);

			mWizard = wizardNavigator.Wizard as SmartProductionWizard;

			if (mWizard != null)
				InstallWizardEvents(mWizard);
		}

		/// <summary>
		/// Relays the wizard's Finished event with this control as sender.
		/// </summary>
		private void Wizard_Finished(object sender, EventArgs e)
		{
			if (Finished != null)
				Finished(this, e);
		}
	
		private void Wizard_Canceled(object sender, EventArgs e)
		{
			if (this.Canceled != null)
				Canceled(this, e);
		}

		private void Wizard_Start(object sender, EventArgs e)
		{
			if (Start != null)
				Start(this, e);
		}
	
		/// <summary>
		/// Relays the wizard's UnhandledNextPage event with this control as sender.
		/// </summary>
		private void Wizard_UnhandledNextPage(object sender, EventArgs e)
		{
			if (UnhandledNextPage != null)
				UnhandledNextPage(this, e);
		}

    #region Form Interface

    #region IPerformObjectRef Member

		/// <summary>
		/// Accepts only a WizardAssortmentPerformInfo and ignores any other value. The bundles are
		/// assigned before the selected bundle and the preset index that refer to them.
		/// </summary>
		public object PerformObjectParam
    {
      set
      {
        if(value is WizardAssortmentPerformInfo)
        {
          WizardAssortmentPerformInfo performInfo = (WizardAssortmentPerformInfo)value;
          productionGear.Bundles = performInfo.GroupInfos;
          productionGear.SelectedBundle = performInfo.SelectedInfo;
          productionGear.SelectedPresetIndex = performInfo.PresetIndex;
        }
      }
    }

    #endregion

    #region IPerformRef Member

    public VideoFormat VideoFormat
    {
      [System.Diagnostics.DebuggerStepThrough()]
      get { return mVideoFormat; }
      set { mVideoFormat = value; }
    }

		/// <summary>
		/// Needs WindowManager to be set whenever a video format is present.
		/// </summary>
		public void Perform()
		{
			if (mVideoFormat != null)
        WindowManager.NewProject(mVideoFormat);
		}

    #endregion

    #region Forms Ereignisse

    /// <summary>
    /// Stopping the timer makes this a one-shot run. Only now is the list box handed to the gear
    /// and the preview enabled, followed by a refresh of the headers and bundle buttons. In design
    /// mode it returns before doing any of this.
    /// </summary>
    private void initDelayTimer_Tick(object sender, System.EventArgs e)
    {
      if (DesignMode)
        return;

      initDelayTimer.Stop();
			productionGear.PresetListBoxControl = productionPresetListBox;
      productionPreview.Enabled = true;
      UpdateHeader();
      UpdateBundelStates();
    }

    /// <summary>
    /// Keeps the preview disabled until the timer fires 600 ms later.
    /// </summary>
    private void StartInitDelayTimer()
    {
      productionPreview.Enabled = false;
      initDelayTimer.Interval = 600;
      initDelayTimer.Start();
    }

    /// <summary>
    /// Stopping and restarting resets the interval, so a burst of Resize events leads to a single
    /// layout pass once they stop.
    /// </summary>
    private void StartDelayoutLayout()
    {
      if (DesignMode)
        return;

      delayedLayoutTmer.Stop();
      delayedLayoutTmer.Start();
    }

    /// <summary>
    /// Moves the splitter one pixel and back, e.g. 271 to 272 and back to 271, which forces the
    /// panels' child controls to lay out again.
    /// </summary>
    private void PerformDelayedLayout()
    {
      int SplitterDistance = splitContainer.SplitterDistance;
			splitContainer.SuspendLayout();
      splitContainer.SplitterDistance = SplitterDistance + 1;
			splitContainer.ResumeLayout(true);
			splitContainer.SplitterDistance = SplitterDistance;
    }

    private void delayedLayoutTmer_Tick(object sender, System.EventArgs e)
    {
      delayedLayoutTmer.Stop();
      PerformDelayedLayout();
    }



    #endregion


    /// <summary>
    /// Creates a fresh image provider for each opening; cancels the opening when the wizard
    /// provides none.
    /// </summary>
    private void wizardPreview_Opening(object sender, CancelEventArgs e)
    {
      previewImageList.Provider = smartProductionWizard.MakeLocatorPreviewImageProvider();
      e.Cancel = (previewImageList.Provider == null);
    }

    /// <summary>
    /// Disposes the provider and clears it, so the next opening starts with a new one.
    /// </summary>
    private void wizardPreview_Closed(object sender, System.EventArgs e)
    {
      if( previewImageList.Provider != null )
      {
        previewImageList.Provider.Dispose();
        previewImageList.Provider = null;
      }
    }


    /// <summary>
    /// Uses mWizard without a null check; it resets the wizard environment and then reactivates the
    /// current page so the page reflects the reset.
    /// </summary>
    private void resetNavigatorButtonSpec_Click(object sender, System.EventArgs e)
    {
      mWizard.ResetEnv();
      wizardNavigator.ReactivatePage();
    }

		private void SmartProductionWizardNavigator_Load(object sender, EventArgs e)
		{
      StartInitDelayTimer();
		}

    /// <summary>
    /// Restarts preview playback whenever a different preset is selected in the list.
    /// </summary>
    private void productionPresetListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
			productionPreview.PlayStart();
    }

    private void productionGear_SelectedPresetChanged(object sender, EventArgs e)
    {
      UpdateHeader();      
    }

    private void SmartProductionWizardNavigator_Resize(object sender, EventArgs e)
    {
      StartDelayoutLayout();
    }

    private void listBoxContextMenu_Opening(object sender, CancelEventArgs e)
    {
      UpdateDeveloperContextmenu();
    }

    private void markAsIssueMenuItem_Click(object sender, EventArgs e)
    {
      MarkSelectedPreset(ConditionMarker.Issue);
    }

    private void markAsSolvedMenuItem_Click(object sender, EventArgs e)
    {
      MarkSelectedPreset(ConditionMarker.Solved);
    }

    private void nextBundelButtonSpecAny_Click(object sender, EventArgs e)
    {
      productionGear.NextBundel();
    }

    private void predBundleButtonSpecAny_Click(object sender, EventArgs e)
    {
      productionGear.PredBundel();
    }

    private void productionGear_BundlesChanged(object sender, EventArgs e)
    {
      UpdateBundelStates();
    }

    /// <summary>
    /// The heading changes only when a bundle is selected; otherwise the previous heading stays.
    /// </summary>
    private void productionGear_SelectedBundleChanged(object sender, EventArgs e)
    {
      if(productionGear.SelectedBundle != null )
        previewHeader.Values.Heading = productionGear.SelectedBundle.Text;
      UpdateBundelStates();
    }

    private void bundlesContextMenu_Opening(object sender, CancelEventArgs e)
    {
      UpdateBundlesContextMenu();
    }

    /// <summary>
    /// Stops the preview service when the wizard asks for its preview resources to be released.
    /// </summary>
    private void smartProductionWizard_DeletePreviewResources(object sender, EventArgs e)
    {
      productionPreview.StopService();
    }

    /// <summary>
    /// The Tag was set to the item's assortment in UpdateBundlesContextMenu; selecting it raises
    /// the gear's SelectedBundleChanged, which refreshes the heading and buttons.
    /// </summary>
    private void BundlesContextMenu_Click(object sender, EventArgs e)
    {
      KryptonContextMenuItem item = (KryptonContextMenuItem)sender;
      productionGear.SelectedBundle = (WizardAssortmentInfo)item.Tag;
    }
		/// <summary>
		/// Relays the wizard's UnhandledBackPage as GoBackPage with this control as sender.
		/// </summary>
		private void smartProductionWizard_UnhandledBackPage(object sender, EventArgs e)
		{
			if (GoBackPage != null)
				GoBackPage(this, e);
		}

    #endregion

		/// <summary>
		/// Disposing the container also disposes the timers, menus and components created with it
		/// in InitializeComponent.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode fr die Designeruntersttzung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor 
		/// gendert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmartProductionWizardNavigator));
			this.previewImageList = new melveLia.UI.Picture.KryptonSingleValueImageList(this.components);
			this.wizardPreview = new melveLia.UI.KryptonWizard.WizardPreview(this.components);
			this.wizardNavigator = new melveLia.UI.KryptonWizard.WizardNavigator(this.components);
			this.customizePage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.rootSplitContainer = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
			this.productionPresetListBox = new melveLia.Heroglyph.UI.Controls.ProductionPresetListBoxControl();
			this.windowManagerComponent = new melveLia.Heroglyph.UI.Components.WindowManagerComponent(this.components);
			this.presetListHeader = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
			this.splitContainer = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
			this.productionPreview = new melveLia.Heroglyph.UI.Controls.ProductionPreviewControl();
			this.projectBehavior = new melveLia.Heroglyph.UI.Controls.ProductionProjectOptionControl();
			this.previewHeader = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
			this.contextBundleButtonSpecAny = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
			this.bundlesContextMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu(this.components);
			this.bundlesContextMenuItems = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
			this.predBundleButtonSpecAny = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
			this.nextBundleButtonSpecAny = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
			this.behaviorStackTab = new melveLia.Heroglyph.UI.Controls.ProductionBehaviorStackTabControl();
			this.productionObject = new melveLia.Heroglyph.UI.Productions.Production(this.components);
			this.customizeHeader = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
			this.smartProductionWizard = new melveLia.Heroglyph.UI.Wizard.SmartProductionWizard(this.components);
			this.productionGear = new melveLia.Heroglyph.UI.Components.ProductionGearComponent(this.components);
			this.listBoxContextMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu(this.components);
			this.kryptonContextMenuHeading1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading();
			this.kryptonContextMenuItems1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
			this.markAsIssueMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.markAsSolvedMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.previewNavigatorButtonSpec = new melveLia.UI.KryptonWizard.PreviewNavigatorButtonSpec(this.components);
			this.resetNavigatorButtonSpec = new melveLia.UI.KryptonWizard.ButtonSpec.TextNavigatorButtonSpec(this.components);
			this.initDelayTimer = new System.Windows.Forms.Timer(this.components);
			this.delayedLayoutTmer = new System.Windows.Forms.Timer(this.components);
			this.wizardNavigator.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.customizePage)).BeginInit();
			this.customizePage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rootSplitContainer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rootSplitContainer.Panel1)).BeginInit();
			this.rootSplitContainer.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rootSplitContainer.Panel2)).BeginInit();
			this.rootSplitContainer.Panel2.SuspendLayout();
			this.rootSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer.Panel1)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer.Panel2)).BeginInit();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.projectBehavior)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.productionGear)).BeginInit();
			this.SuspendLayout();
			// 
			// previewImageList
			// 
			this.previewImageList.Animated = true;
			this.previewImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.previewImageList.ImageSize = new System.Drawing.Size(320, 200);
			this.previewImageList.MaximalImageSize = new System.Drawing.Size(320, 200);
			this.previewImageList.Provider = null;
			this.previewImageList.Time = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// wizardPreview
			// 
			this.wizardPreview.Navigator = this.wizardNavigator;
			this.wizardPreview.PreviewImageList = null;
			this.wizardPreview.Opening += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.wizardPreview_Opening);
			this.wizardPreview.Closed += new System.EventHandler(this.wizardPreview_Closed);
			// 
			// wizardNavigator
			// 
			this.wizardNavigator.ActivePage = null;
			this.wizardNavigator.BackVisible = false;
			this.wizardNavigator.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardNavigator.FinishButtonImage = ((System.Drawing.Image)(resources.GetObject("wizardNavigator.FinishButtonImage")));
			this.wizardNavigator.InfoControl = null;
			this.wizardNavigator.KryptonPages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.customizePage});
			this.wizardNavigator.Location = new System.Drawing.Point(0, 0);
			this.wizardNavigator.Margin = new System.Windows.Forms.Padding(0);
			this.wizardNavigator.Name = "wizardNavigator";
			this.wizardNavigator.NavigatorMode = ComponentFactory.Krypton.Navigator.NavigatorMode.HeaderGroup;
			this.wizardNavigator.NextButtonAsFinish = true;
			this.wizardNavigator.PreviewEnabled = true;
			this.wizardNavigator.SelectedKryptonPage = this.customizePage;
			this.wizardNavigator.Size = new System.Drawing.Size(773, 352);
			this.wizardNavigator.TabIndex = 0;
			this.wizardNavigator.Wizard = this.smartProductionWizard;
			// 
			// customizePage
			// 
			this.customizePage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
			this.customizePage.Controls.Add(this.rootSplitContainer);
			this.customizePage.Flags = 65534;
			this.customizePage.LastVisibleSet = true;
			this.customizePage.MinimumSize = new System.Drawing.Size(50, 50);
			this.customizePage.Name = "customizePage";
			this.customizePage.Size = new System.Drawing.Size(771, 303);
			this.customizePage.Text = "kryptonPage1";
			this.customizePage.ToolTipTitle = "Page ToolTip";
			this.customizePage.UniqueName = "D3617E8C664D4D8C1E8F25BE8EAFBFB2";
			// 
			// rootSplitContainer
			// 
			this.rootSplitContainer.Cursor = System.Windows.Forms.Cursors.Default;
			this.rootSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rootSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.rootSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.rootSplitContainer.Name = "rootSplitContainer";
			// 
			// rootSplitContainer.Panel1
			// 
			this.rootSplitContainer.Panel1.Controls.Add(this.productionPresetListBox);
			this.rootSplitContainer.Panel1.Controls.Add(this.presetListHeader);
			// 
			// rootSplitContainer.Panel2
			// 
			this.rootSplitContainer.Panel2.Controls.Add(this.splitContainer);
			this.rootSplitContainer.Size = new System.Drawing.Size(771, 303);
			this.rootSplitContainer.SplitterDistance = 145;
			this.rootSplitContainer.TabIndex = 3;
			// 
			// productionPresetListBox
			// 
			this.productionPresetListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.productionPresetListBox.KryptonContextMenu = null;
			this.productionPresetListBox.Location = new System.Drawing.Point(0, 21);
			this.productionPresetListBox.Name = "productionPresetListBox";
			this.productionPresetListBox.Presets = null;
			this.productionPresetListBox.Size = new System.Drawing.Size(145, 282);
			this.productionPresetListBox.TabIndex = 0;
			this.productionPresetListBox.WindowManagerComponent = this.windowManagerComponent;
			this.productionPresetListBox.SelectedIndexChanged += new System.EventHandler(this.productionPresetListBox_SelectedIndexChanged);
			// 
			// windowManagerComponent
			// 
			this.windowManagerComponent.WindowManager = null;
			// 
			// presetListHeader
			// 
			this.presetListHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.presetListHeader.HeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
			this.presetListHeader.Location = new System.Drawing.Point(0, 0);
			this.presetListHeader.Name = "presetListHeader";
			this.presetListHeader.Size = new System.Drawing.Size(145, 21);
			this.presetListHeader.TabIndex = 1;
			this.presetListHeader.Values.Description = "";
			this.presetListHeader.Values.Heading = " ";
			this.presetListHeader.Values.Image = null;
			// 
			// splitContainer
			// 
			this.splitContainer.Cursor = System.Windows.Forms.Cursors.Default;
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer.Location = new System.Drawing.Point(0, 0);
			this.splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(this.productionPreview);
			this.splitContainer.Panel1.Controls.Add(this.projectBehavior);
			this.splitContainer.Panel1.Controls.Add(this.previewHeader);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.behaviorStackTab);
			this.splitContainer.Panel2.Controls.Add(this.customizeHeader);
			this.splitContainer.Size = new System.Drawing.Size(621, 303);
			this.splitContainer.SplitterDistance = 271;
			this.splitContainer.TabIndex = 2;
			// 
			// productionPreview
			// 
			this.productionPreview.Cursor = System.Windows.Forms.Cursors.AppStarting;
			this.productionPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.productionPreview.Loading = true;
			this.productionPreview.Location = new System.Drawing.Point(0, 30);
			this.productionPreview.Name = "productionPreview";
			this.productionPreview.PlayImage = global::melveLia.Heroglyph.UI.Properties.Resources.MediaPlay48;
			this.productionPreview.PlayImageAlpha = 0.4F;
			this.productionPreview.Size = new System.Drawing.Size(271, 229);
			this.productionPreview.TabIndex = 0;
			this.productionPreview.WindowManager = null;
			this.productionPreview.WindowManagerComponent = this.windowManagerComponent;
			// 
			// projectBehavior
			// 
			this.projectBehavior.BackColor = System.Drawing.Color.Transparent;
			this.projectBehavior.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.projectBehavior.Location = new System.Drawing.Point(0, 259);
			this.projectBehavior.Margin = new System.Windows.Forms.Padding(0, 4, 0, 2);
			this.projectBehavior.Name = "projectBehavior";
			this.projectBehavior.Size = new System.Drawing.Size(271, 44);
			this.projectBehavior.TabIndex = 2;
			this.projectBehavior.WindowManagerComponent = this.windowManagerComponent;
			// 
			// previewHeader
			// 
			this.previewHeader.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecAny[] {
            this.contextBundleButtonSpecAny,
            this.predBundleButtonSpecAny,
            this.nextBundleButtonSpecAny});
			this.previewHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.previewHeader.Location = new System.Drawing.Point(0, 0);
			this.previewHeader.Name = "previewHeader";
			this.previewHeader.Size = new System.Drawing.Size(271, 30);
			this.previewHeader.TabIndex = 3;
			this.previewHeader.Values.Description = "";
			this.previewHeader.Values.Heading = " Sample";
			this.previewHeader.Values.Image = null;
			// 
			// contextBundleButtonSpecAny
			// 
			this.contextBundleButtonSpecAny.KryptonContextMenu = this.bundlesContextMenu;
			this.contextBundleButtonSpecAny.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.Context;
			this.contextBundleButtonSpecAny.UniqueName = "DE7893ED4B1C45EA098C564D72BBCAC0";
			// 
			// bundlesContextMenu
			// 
			this.bundlesContextMenu.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.bundlesContextMenuItems});
			this.bundlesContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.bundlesContextMenu_Opening);
			// 
			// predBundleButtonSpecAny
			// 
			this.predBundleButtonSpecAny.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowLeft;
			this.predBundleButtonSpecAny.UniqueName = "7ACD58342F7E464E4D87FB7D3010B7CE";
			this.predBundleButtonSpecAny.Click += new System.EventHandler(this.predBundleButtonSpecAny_Click);
			// 
			// nextBundleButtonSpecAny
			// 
			this.nextBundleButtonSpecAny.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowRight;
			this.nextBundleButtonSpecAny.UniqueName = "C1E4CB04DC6E45CBB9948D71C467DF7A";
			this.nextBundleButtonSpecAny.Click += new System.EventHandler(this.nextBundelButtonSpecAny_Click);
			// 
			// behaviorStackTab
			// 
			this.behaviorStackTab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.behaviorStackTab.Location = new System.Drawing.Point(0, 21);
			this.behaviorStackTab.Name = "behaviorStackTab";
			this.behaviorStackTab.Production = this.productionObject;
			this.behaviorStackTab.Size = new System.Drawing.Size(345, 282);
			this.behaviorStackTab.TabIndex = 1;
			this.behaviorStackTab.WindowManagerComponent = this.windowManagerComponent;
			// 
			// customizeHeader
			// 
			this.customizeHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.customizeHeader.HeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
			this.customizeHeader.Location = new System.Drawing.Point(0, 0);
			this.customizeHeader.Name = "customizeHeader";
			this.customizeHeader.Size = new System.Drawing.Size(345, 21);
			this.customizeHeader.TabIndex = 2;
			this.customizeHeader.Values.Description = "";
			this.customizeHeader.Values.Heading = " ";
			this.customizeHeader.Values.Image = null;
			// 
			// smartProductionWizard
			// 
			this.smartProductionWizard.ActivePage = null;
			this.smartProductionWizard.Preview = this.wizardPreview;
			this.smartProductionWizard.Production = this.productionObject;
			this.smartProductionWizard.ProductionGear = this.productionGear;
			this.smartProductionWizard.WindowManager = null;
			this.smartProductionWizard.UnhandledBackPage += new System.EventHandler(this.smartProductionWizard_UnhandledBackPage);
			this.smartProductionWizard.DeletePreviewResources += new System.EventHandler(this.smartProductionWizard_DeletePreviewResources);
			// 
			// productionGear
			// 
			this.productionGear.BehaviorEditControl = this.behaviorStackTab;
			this.productionGear.PresetGalleryControl = null;
			this.productionGear.PresetListBoxControl = null;
			this.productionGear.PreviewControl = this.productionPreview;
			this.productionGear.Production = this.productionObject;
			this.productionGear.ProjectBehaviorControl = this.projectBehavior;
			this.productionGear.WindowManager = null;
			this.productionGear.WindowManagerComponent = this.windowManagerComponent;
			this.productionGear.SelectedPresetChanged += new System.EventHandler(this.productionGear_SelectedPresetChanged);
			this.productionGear.BundlesChanged += new System.EventHandler(this.productionGear_BundlesChanged);
			this.productionGear.SelectedBundleChanged += new System.EventHandler(this.productionGear_SelectedBundleChanged);
			// 
			// listBoxContextMenu
			// 
			this.listBoxContextMenu.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuHeading1,
            this.kryptonContextMenuItems1});
			this.listBoxContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.listBoxContextMenu_Opening);
			// 
			// kryptonContextMenuHeading1
			// 
			this.kryptonContextMenuHeading1.ExtraText = "";
			this.kryptonContextMenuHeading1.Text = "Developer";
			// 
			// kryptonContextMenuItems1
			// 
			this.kryptonContextMenuItems1.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.markAsIssueMenuItem,
            this.markAsSolvedMenuItem});
			// 
			// markAsIssueMenuItem
			// 
			this.markAsIssueMenuItem.Text = "Flag as \'Issue\'";
			this.markAsIssueMenuItem.Click += new System.EventHandler(this.markAsIssueMenuItem_Click);
			// 
			// markAsSolvedMenuItem
			// 
			this.markAsSolvedMenuItem.Text = "Flag as \'Solved\'";
			this.markAsSolvedMenuItem.Click += new System.EventHandler(this.markAsSolvedMenuItem_Click);
			// 
			// previewNavigatorButtonSpec
			// 
			this.previewNavigatorButtonSpec.Navigation = null;
			// 
			// resetNavigatorButtonSpec
			// 
			this.resetNavigatorButtonSpec.Navigation = null;
			this.resetNavigatorButtonSpec.Text = "Reset";
			this.resetNavigatorButtonSpec.Click += new System.EventHandler(this.resetNavigatorButtonSpec_Click);
			// 
			// initDelayTimer
			// 
			this.initDelayTimer.Tick += new System.EventHandler(this.initDelayTimer_Tick);
			// 
			// delayedLayoutTmer
			// 
			this.delayedLayoutTmer.Tick += new System.EventHandler(this.delayedLayoutTmer_Tick);
			// 
			// SmartProductionWizardNavigator
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.wizardNavigator);
			this.Name = "SmartProductionWizardNavigator";
			this.Size = new System.Drawing.Size(773, 352);
			this.Load += new System.EventHandler(this.SmartProductionWizardNavigator_Load);
			this.Resize += new System.EventHandler(this.SmartProductionWizardNavigator_Resize);
			this.wizardNavigator.ResumeLayout(false);
			this.wizardNavigator.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.customizePage)).EndInit();
			this.customizePage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rootSplitContainer.Panel1)).EndInit();
			this.rootSplitContainer.Panel1.ResumeLayout(false);
			this.rootSplitContainer.Panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.rootSplitContainer.Panel2)).EndInit();
			this.rootSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rootSplitContainer)).EndInit();
			this.rootSplitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer.Panel1)).EndInit();
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer.Panel2)).EndInit();
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.projectBehavior)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.productionGear)).EndInit();
			this.ResumeLayout(false);

		}

    #endregion

    /// <summary>
    /// Owns the non-visual components created in InitializeComponent, such as the timers, menus,
    /// wizard and gear.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private WizardNavigator wizardNavigator;
    private SmartProductionWizard smartProductionWizard;

    private KryptonPage customizePage;
    private ProductionPreviewControl productionPreview;
    private WizardPreview wizardPreview;
    private KryptonSingleValueImageList previewImageList;
    private WindowManagerComponent windowManagerComponent;

    private PreviewNavigatorButtonSpec previewNavigatorButtonSpec;
    private TextNavigatorButtonSpec resetNavigatorButtonSpec;

    private ProductionBehaviorStackTabControl behaviorStackTab;
    private KryptonSplitContainer splitContainer;

    private Production productionObject;
    private ProductionGearComponent productionGear;
    private ProductionProjectOptionControl projectBehavior;
    /// <summary>
    /// One-shot timer started from Load; it stops itself on its first tick.
    /// </summary>
    private Timer initDelayTimer;
    private KryptonSplitContainer rootSplitContainer;
    private ProductionPresetListBoxControl productionPresetListBox;
    private KryptonHeader presetListHeader;
    private KryptonHeader previewHeader;
    private KryptonHeader customizeHeader;
    private KryptonContextMenu listBoxContextMenu;
    private KryptonContextMenuItems kryptonContextMenuItems1;
    private KryptonContextMenuItem markAsIssueMenuItem;
    private KryptonContextMenuItem markAsSolvedMenuItem;
    private KryptonContextMenuHeading kryptonContextMenuHeading1;
    /// <summary>
    /// Restarted on each resize and stopped on its tick, so it triggers one delayed layout pass per
    /// burst of resizes.
    /// </summary>
    private Timer delayedLayoutTmer;
    private ButtonSpecAny predBundleButtonSpecAny;
    private ButtonSpecAny nextBundleButtonSpecAny;
    private ButtonSpecAny contextBundleButtonSpecAny;
    private KryptonContextMenu bundlesContextMenu;
    private KryptonContextMenuItems bundlesContextMenuItems;

	}
}
