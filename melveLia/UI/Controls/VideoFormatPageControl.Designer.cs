namespace melveLia.UI.Controls
{
    partial class VideoFormatPageControl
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
            this.mainSplitContainer = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.formatTreeView = new System.Windows.Forms.TreeView();
            this.formatLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.formatSplitContainer = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.detailsLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.videoFormatArea = new melveLia.UI.Controls.VideoFormatAreaControl();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer.Panel1)).BeginInit();
            this.mainSplitContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer.Panel2)).BeginInit();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formatSplitContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.formatSplitContainer.Panel1)).BeginInit();
            this.formatSplitContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formatSplitContainer.Panel2)).BeginInit();
            this.formatSplitContainer.Panel2.SuspendLayout();
            this.formatSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Cursor = System.Windows.Forms.Cursors.Default;
            this.mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.mainSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.mainSplitContainer.Name = "mainSplitContainer";
            // 
            // mainSplitContainer.Panel1
            // 
            this.mainSplitContainer.Panel1.Controls.Add(this.formatTreeView);
            this.mainSplitContainer.Panel1.Controls.Add(this.formatLabel);
            this.mainSplitContainer.Panel1.Padding = new System.Windows.Forms.Padding(8, 8, 4, 8);
            // 
            // mainSplitContainer.Panel2
            // 
            this.mainSplitContainer.Panel2.Controls.Add(this.formatSplitContainer);
            this.mainSplitContainer.Panel2.Padding = new System.Windows.Forms.Padding(4, 8, 8, 8);
            this.mainSplitContainer.Size = new System.Drawing.Size(597, 297);
            this.mainSplitContainer.SplitterDistance = 254;
            this.mainSplitContainer.TabIndex = 0;
            // 
            // formatTreeView
            // 
            this.formatTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formatTreeView.HideSelection = false;
            this.formatTreeView.Location = new System.Drawing.Point(8, 28);
            this.formatTreeView.Name = "formatTreeView";
            this.formatTreeView.Size = new System.Drawing.Size(242, 261);
            this.formatTreeView.TabIndex = 2;
            this.formatTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.formatTreeView_AfterSelect);
            // 
            // formatLabel
            // 
            this.formatLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.formatLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
            this.formatLabel.Location = new System.Drawing.Point(8, 8);
            this.formatLabel.Name = "formatLabel";
            this.formatLabel.Size = new System.Drawing.Size(242, 20);
            this.formatLabel.TabIndex = 1;
            this.formatLabel.Values.Text = "Format";
            // 
            // formatSplitContainer
            // 
            this.formatSplitContainer.Cursor = System.Windows.Forms.Cursors.Default;
            this.formatSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formatSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.formatSplitContainer.Location = new System.Drawing.Point(4, 8);
            this.formatSplitContainer.Name = "formatSplitContainer";
            this.formatSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // formatSplitContainer.Panel1
            // 
            this.formatSplitContainer.Panel1.Controls.Add(this.videoFormatArea);
            // 
            // formatSplitContainer.Panel2
            // 
            this.formatSplitContainer.Panel2.Controls.Add(this.propertyGrid);
            this.formatSplitContainer.Panel2.Controls.Add(this.detailsLabel);
            this.formatSplitContainer.Size = new System.Drawing.Size(326, 281);
            this.formatSplitContainer.SplitterDistance = 150;
            this.formatSplitContainer.TabIndex = 2;
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.HelpVisible = false;
            this.propertyGrid.Location = new System.Drawing.Point(0, 20);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.NoSort;
            this.propertyGrid.Size = new System.Drawing.Size(326, 106);
            this.propertyGrid.TabIndex = 1;
            this.propertyGrid.ToolbarVisible = false;
            this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
            // 
            // detailsLabel
            // 
            this.detailsLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.detailsLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
            this.detailsLabel.Location = new System.Drawing.Point(0, 0);
            this.detailsLabel.Name = "detailsLabel";
            this.detailsLabel.Size = new System.Drawing.Size(326, 20);
            this.detailsLabel.TabIndex = 0;
            this.detailsLabel.Values.Text = "Details";
            // 
            // videoFormatArea
            // 
            this.videoFormatArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.videoFormatArea.Location = new System.Drawing.Point(0, 0);
            this.videoFormatArea.Name = "videoFormatArea";
            this.videoFormatArea.Padding = new System.Windows.Forms.Padding(2);
            this.videoFormatArea.SelectedFormat = null;
            this.videoFormatArea.Size = new System.Drawing.Size(326, 150);
            this.videoFormatArea.TabIndex = 2;
            this.videoFormatArea.DoubleClick += new System.EventHandler(this.videoFormatArea_DoubleClick);
            this.videoFormatArea.SelectedFormatChanged += new System.EventHandler(this.videoFormatArea_SelectedFormatChanged);
            // 
            // VideoFormatPageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainSplitContainer);
            this.Name = "VideoFormatPageControl";
            this.Size = new System.Drawing.Size(597, 297);
            this.Load += new System.EventHandler(this.VideoFormatPageControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer.Panel1)).EndInit();
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer.Panel2)).EndInit();
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.formatSplitContainer.Panel1)).EndInit();
            this.formatSplitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.formatSplitContainer.Panel2)).EndInit();
            this.formatSplitContainer.Panel2.ResumeLayout(false);
            this.formatSplitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formatSplitContainer)).EndInit();
            this.formatSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer mainSplitContainer;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel formatLabel;
        private System.Windows.Forms.TreeView formatTreeView;
        private System.Windows.Forms.PropertyGrid propertyGrid;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel detailsLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer formatSplitContainer;
        private VideoFormatAreaControl videoFormatArea;
    }
}
