namespace melveLia.UI.KryptonWizard.Assortment
{
	partial class AssortmentWizardPage
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.wizardPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.splitContainer = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
			this.treeView = new System.Windows.Forms.TreeView();
			this.categoryLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.infoSplitContainer = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
			this.lvTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.contentLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.listView = new System.Windows.Forms.ListView();
			this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.showInfoButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.defaultInfoControl = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.delayInfoControlTimer = new System.Windows.Forms.Timer(this.components);
			this.largeIconViewNavigatorButtonSpecs = new LargeIconViewNavigatorButtonSpecs(this.components);
			this.reLayoutTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.wizardPanel)).BeginInit();
			this.wizardPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer.Panel1)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer.Panel2)).BeginInit();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.infoSplitContainer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infoSplitContainer.Panel1)).BeginInit();
			this.infoSplitContainer.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.infoSplitContainer.Panel2)).BeginInit();
			this.infoSplitContainer.Panel2.SuspendLayout();
			this.infoSplitContainer.SuspendLayout();
			this.lvTableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// wizardPanel
			// 
			this.wizardPanel.Controls.Add(this.splitContainer);
			this.wizardPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardPanel.Location = new System.Drawing.Point(0, 0);
			this.wizardPanel.Name = "wizardPanel";
			this.wizardPanel.Size = new System.Drawing.Size(623, 188);
			this.wizardPanel.TabIndex = 0;
			// 
			// splitContainer
			// 
			this.splitContainer.Cursor = System.Windows.Forms.Cursors.Default;
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer.Location = new System.Drawing.Point(0, 0);
			this.splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(this.treeView);
			this.splitContainer.Panel1.Controls.Add(this.categoryLabel);
			this.splitContainer.Panel1MinSize = 40;
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.infoSplitContainer);
			this.splitContainer.Panel2MinSize = 60;
			this.splitContainer.Size = new System.Drawing.Size(623, 188);
			this.splitContainer.SplitterDistance = 188;
			this.splitContainer.TabIndex = 3;
			// 
			// treeView
			// 
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this.treeView.HideSelection = false;
			this.treeView.Indent = 16;
			this.treeView.Location = new System.Drawing.Point(0, 19);
			this.treeView.Name = "treeView";
			this.treeView.ShowRootLines = false;
			this.treeView.Size = new System.Drawing.Size(188, 169);
			this.treeView.TabIndex = 1;
			this.treeView.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeView_DrawNode);
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
			// 
			// categoryLabel
			// 
			this.categoryLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.categoryLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
			this.categoryLabel.Location = new System.Drawing.Point(0, 0);
			this.categoryLabel.Name = "categoryLabel";
			this.categoryLabel.Size = new System.Drawing.Size(188, 19);
			this.categoryLabel.TabIndex = 2;
			this.categoryLabel.Values.Text = "Category:";
			// 
			// infoSplitContainer
			// 
			this.infoSplitContainer.Cursor = System.Windows.Forms.Cursors.Default;
			this.infoSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.infoSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.infoSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.infoSplitContainer.Name = "infoSplitContainer";
			// 
			// infoSplitContainer.Panel1
			// 
			this.infoSplitContainer.Panel1.Controls.Add(this.lvTableLayoutPanel);
			this.infoSplitContainer.Panel1MinSize = 80;
			// 
			// infoSplitContainer.Panel2
			// 
			this.infoSplitContainer.Panel2.Controls.Add(this.defaultInfoControl);
			this.infoSplitContainer.Size = new System.Drawing.Size(430, 188);
			this.infoSplitContainer.SplitterDistance = 260;
			this.infoSplitContainer.TabIndex = 2;
			// 
			// lvTableLayoutPanel
			// 
			this.lvTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.lvTableLayoutPanel.ColumnCount = 2;
			this.lvTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.lvTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.lvTableLayoutPanel.Controls.Add(this.contentLabel, 0, 0);
			this.lvTableLayoutPanel.Controls.Add(this.listView, 0, 1);
			this.lvTableLayoutPanel.Controls.Add(this.showInfoButton, 1, 0);
			this.lvTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.lvTableLayoutPanel.Name = "lvTableLayoutPanel";
			this.lvTableLayoutPanel.RowCount = 2;
			this.lvTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.lvTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.lvTableLayoutPanel.Size = new System.Drawing.Size(260, 188);
			this.lvTableLayoutPanel.TabIndex = 2;
			// 
			// contentLabel
			// 
			this.contentLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.contentLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
			this.contentLabel.Location = new System.Drawing.Point(1, 1);
			this.contentLabel.Margin = new System.Windows.Forms.Padding(1);
			this.contentLabel.Name = "contentLabel";
			this.contentLabel.Size = new System.Drawing.Size(238, 19);
			this.contentLabel.TabIndex = 1;
			this.contentLabel.Values.Text = "Content:";
			// 
			// listView
			// 
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.nameColumnHeader});
			this.lvTableLayoutPanel.SetColumnSpan(this.listView, 2);
			this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView.HideSelection = false;
			this.listView.HoverSelection = true;
			this.listView.Location = new System.Drawing.Point(1, 22);
			this.listView.Margin = new System.Windows.Forms.Padding(1);
			this.listView.MultiSelect = false;
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(258, 165);
			this.listView.TabIndex = 0;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.listView_ItemMouseHover);
			this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
			this.listView.DoubleClick += new System.EventHandler(this.listView_DoubleClick);
			this.listView.Click += new System.EventHandler(this.listView_Click);
			// 
			// nameColumnHeader
			// 
			this.nameColumnHeader.Text = "Name";
			// 
			// showInfoButton
			// 
			this.showInfoButton.AutoSize = true;
			this.showInfoButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.NavigatorMini;
			this.showInfoButton.CanFocus = false;
			this.showInfoButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.showInfoButton.Location = new System.Drawing.Point(241, 1);
			this.showInfoButton.Margin = new System.Windows.Forms.Padding(1);
			this.showInfoButton.Name = "showInfoButton";
			this.showInfoButton.Size = new System.Drawing.Size(18, 19);
			this.showInfoButton.TabIndex = 2;
			this.showInfoButton.Values.Image = melveLia.UI.KryptonWizard.Properties.Resources.ShowRightInfo16;
			this.showInfoButton.Values.Text = "";
			this.showInfoButton.Visible = false;
			this.showInfoButton.Click += new System.EventHandler(this.showInfoButton_Click);
			// 
			// defaultInfoControl
			// 
			this.defaultInfoControl.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.defaultInfoControl.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
			this.defaultInfoControl.Location = new System.Drawing.Point(63, 77);
			this.defaultInfoControl.Name = "defaultInfoControl";
			this.defaultInfoControl.Size = new System.Drawing.Size(38, 34);
			this.defaultInfoControl.TabIndex = 0;
			this.defaultInfoControl.Values.Image = melveLia.UI.KryptonWizard.Properties.Resources.Info32;
			this.defaultInfoControl.Values.Text = "";
			// 
			// delayInfoControlTimer
			// 
			this.delayInfoControlTimer.Tick += new System.EventHandler(this.delayInfoControlTimer_Tick);
			// 
			// largeIconViewNavigatorButtonSpecs
			// 
			this.largeIconViewNavigatorButtonSpecs.Navigation = null;
			this.largeIconViewNavigatorButtonSpecs.ViewChanged += new System.EventHandler(this.largeIconViewNavigatorButtonSpecs_ViewChanged);
			// 
			// reLayoutTimer
			// 
			this.reLayoutTimer.Interval = 500;
			this.reLayoutTimer.Tick += new System.EventHandler(this.reLayoutTimer_Tick);
			// 
			// AssortmentWizardPage
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.wizardPanel);
			this.Name = "AssortmentWizardPage";
			this.Size = new System.Drawing.Size(623, 188);
			this.Load += new System.EventHandler(this.AssortmentWizardPage_Load);
			((System.ComponentModel.ISupportInitialize)(this.wizardPanel)).EndInit();
			this.wizardPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer.Panel1)).EndInit();
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer.Panel2)).EndInit();
			this.splitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.infoSplitContainer.Panel1)).EndInit();
			this.infoSplitContainer.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.infoSplitContainer.Panel2)).EndInit();
			this.infoSplitContainer.Panel2.ResumeLayout(false);
			this.infoSplitContainer.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.infoSplitContainer)).EndInit();
			this.infoSplitContainer.ResumeLayout(false);
			this.lvTableLayoutPanel.ResumeLayout(false);
			this.lvTableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private ComponentFactory.Krypton.Toolkit.KryptonPanel wizardPanel;
		private System.Windows.Forms.TreeView treeView;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel categoryLabel;
		private LargeIconViewNavigatorButtonSpecs largeIconViewNavigatorButtonSpecs;
		private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer splitContainer;
		private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer infoSplitContainer;
		private System.Windows.Forms.Timer delayInfoControlTimer;
		private System.Windows.Forms.TableLayoutPanel lvTableLayoutPanel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel contentLabel;
		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.ColumnHeader nameColumnHeader;
		private ComponentFactory.Krypton.Toolkit.KryptonButton showInfoButton;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel defaultInfoControl;
		private System.Windows.Forms.Timer reLayoutTimer;
	}
}
