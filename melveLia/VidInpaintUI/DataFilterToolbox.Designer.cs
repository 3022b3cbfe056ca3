namespace melveLia.VidInpaintUI
{
    partial class DataFilterToolbox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataFilterToolbox));
            this.criteriaToolStrip = new System.Windows.Forms.ToolStrip();
            this.clearFilterButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.viewTypeDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.largeIconViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smallIconViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.detailsViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.highlightStyleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.criteriaToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // criteriaToolStrip
            // 
            this.criteriaToolStrip.Font = new System.Drawing.Font("Segoe UI", 9.267326F);
            this.criteriaToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.criteriaToolStrip.ImageScalingSize = new System.Drawing.Size(17, 17);
            this.criteriaToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearFilterButton,
            this.toolStripSeparator1,
            this.viewTypeDropDownButton});
            this.criteriaToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.criteriaToolStrip.Location = new System.Drawing.Point(0, 0);
            this.criteriaToolStrip.Name = "criteriaToolStrip";
            this.criteriaToolStrip.Size = new System.Drawing.Size(721, 26);
            this.criteriaToolStrip.TabIndex = 0;
            this.criteriaToolStrip.Text = "toolStrip";
            // 
            // clearFilterButton
            // 
            this.clearFilterButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.clearFilterButton.Name = "clearFilterButton";
            this.clearFilterButton.Size = new System.Drawing.Size(42, 23);
            this.clearFilterButton.Text = "Clear";
            this.clearFilterButton.ToolTipText = "Clear Filter";
            this.clearFilterButton.Click += new System.EventHandler(this.ClearFilterButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 26);
            // 
            // viewTypeDropDownButton
            // 
            this.viewTypeDropDownButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.viewTypeDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.viewTypeDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.largeIconViewMenuItem,
            this.smallIconViewMenuItem,
            this.detailsViewMenuItem,
            this.toolStripSeparator2,
            this.highlightStyleMenuItem});
            this.viewTypeDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("viewTypeDropDownButton.Image")));
            this.viewTypeDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.viewTypeDropDownButton.Name = "viewTypeDropDownButton";
            this.viewTypeDropDownButton.Size = new System.Drawing.Size(30, 23);
            this.viewTypeDropDownButton.Text = "viewType";
            this.viewTypeDropDownButton.DropDownOpening += new System.EventHandler(this.ViewTypeDropDownButton_DropDownOpening);
            // 
            // largeIconViewMenuItem
            // 
            this.largeIconViewMenuItem.Name = "largeIconViewMenuItem";
            this.largeIconViewMenuItem.Size = new System.Drawing.Size(188, 24);
            this.largeIconViewMenuItem.Text = "Large Images";
            this.largeIconViewMenuItem.Click += new System.EventHandler(this.ViewMenuItem_Click);
            // 
            // smallIconViewMenuItem
            // 
            this.smallIconViewMenuItem.Name = "smallIconViewMenuItem";
            this.smallIconViewMenuItem.Size = new System.Drawing.Size(188, 24);
            this.smallIconViewMenuItem.Text = "Small Images";
            this.smallIconViewMenuItem.Click += new System.EventHandler(this.ViewMenuItem_Click);
            // 
            // detailsViewMenuItem
            // 
            this.detailsViewMenuItem.Name = "detailsViewMenuItem";
            this.detailsViewMenuItem.Size = new System.Drawing.Size(188, 24);
            this.detailsViewMenuItem.Text = "List";
            this.detailsViewMenuItem.Click += new System.EventHandler(this.ViewMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(185, 6);
            // 
            // highlightStyleMenuItem
            // 
            this.highlightStyleMenuItem.Name = "highlightStyleMenuItem";
            this.highlightStyleMenuItem.Size = new System.Drawing.Size(188, 24);
            this.highlightStyleMenuItem.Text = "Mark Object";
            this.highlightStyleMenuItem.Click += new System.EventHandler(this.HighlightStyleMenuItem_Click);
            // 
            // DataFilterToolbox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.criteriaToolStrip);
            this.Name = "DataFilterToolbox";
            this.Size = new System.Drawing.Size(721, 92);
            this.criteriaToolStrip.ResumeLayout(false);
            this.criteriaToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip criteriaToolStrip;
        private System.Windows.Forms.ToolStripDropDownButton viewTypeDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem largeIconViewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smallIconViewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem detailsViewMenuItem;
        private System.Windows.Forms.ToolStripButton clearFilterButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem highlightStyleMenuItem;
    }
}
