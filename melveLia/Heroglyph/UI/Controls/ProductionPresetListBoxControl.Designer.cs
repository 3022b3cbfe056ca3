namespace melveLia.Heroglyph.UI.Controls
{
	partial class ProductionPresetListBoxControl
	{
		private System.ComponentModel.IContainer components = null;
		private melveLia.UI.Controls.ListBoxControl listBox;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.listBox = new melveLia.UI.Controls.ListBoxControl();
			this.SuspendLayout();
			// 
			// listBox
			// 
			this.listBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(194)))), ((int)(((byte)(219)))));
			this.listBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.listBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
			this.listBox.FormattingEnabled = true;
			this.listBox.HorizontalScrollbar = true;
			this.listBox.IntegralHeight = false;
			this.listBox.KryptonContextMenu = null;
			this.listBox.Location = new System.Drawing.Point(0, 0);
			this.listBox.MaximalContentSize = new System.Drawing.Size(400, 200);
			this.listBox.MinimalContentSize = new System.Drawing.Size(60, 40);
			this.listBox.Name = "listBox";
			this.listBox.ProportionalFactor = new decimal(new int[] {
            164,
            0,
            0,
            131072});
			this.listBox.Size = new System.Drawing.Size(150, 150);
			this.listBox.TabIndex = 0;
			this.listBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBox_MouseDoubleClick);
			this.listBox.TrackingIndexChanged += new System.EventHandler(this.listBox_TrackingIndexChanged);
			this.listBox.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged_1);
			this.listBox.Layout += new System.EventHandler<melveLia.UI.Controls.ListBoxControl.LayoutEventArgs>(this.listBox_Layout);
			this.listBox.DoubleClick += new System.EventHandler(this.listBox_DoubleClick);
			// 
			// ProductionPresetListBoxControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.listBox);
			this.Name = "ProductionPresetListBoxControl";
			this.ResumeLayout(false);
		}
	}
}
