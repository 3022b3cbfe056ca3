using System;
using System.Drawing;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.FormControls.Properties;

namespace melveLia.MedullaClr.MediaClr.FormControls {

  public partial class MediaBinTools {

    private System.Windows.Forms.ToolStrip toolStrip;
    private System.Windows.Forms.ToolStripButton moveUpButton;
    private System.Windows.Forms.ToolStripButton moveDownButton;
    private System.Windows.Forms.ToolStripSeparator addRemSeparator;
    private System.Windows.Forms.ToolStripButton addButton;
    private System.Windows.Forms.ToolStripButton removeButton;
    private System.Windows.Forms.ToolStripButton propertyButton;
    private System.Windows.Forms.ToolStripSeparator propSeparator;
    private System.Windows.Forms.ToolStripButton openFolderButton;

    private System.ComponentModel.IContainer components;

    private void InitializeComponent() {
      this.toolStrip = new System.Windows.Forms.ToolStrip();
      this.propSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.addRemSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.propertyButton = new System.Windows.Forms.ToolStripButton();
      this.openFolderButton = new System.Windows.Forms.ToolStripButton();
      this.addButton = new System.Windows.Forms.ToolStripButton();
      this.removeButton = new System.Windows.Forms.ToolStripButton();
      this.moveDownButton = new System.Windows.Forms.ToolStripButton();
      this.moveUpButton = new System.Windows.Forms.ToolStripButton();
      this.toolStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStrip
      // 
      this.toolStrip.BackColor = System.Drawing.Color.Transparent;
      this.toolStrip.Font = new System.Drawing.Font("Segoe UI", 9.267326F);
      this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStrip.ImageScalingSize = new System.Drawing.Size(17, 17);
      this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.propertyButton,
            this.openFolderButton,
            this.propSeparator,
            this.addButton,
            this.removeButton,
            this.addRemSeparator,
            this.moveDownButton,
            this.moveUpButton});
      this.toolStrip.Location = new System.Drawing.Point(0, 0);
      this.toolStrip.Name = "toolStrip";
      this.toolStrip.Size = new System.Drawing.Size(249, 26);
      this.toolStrip.TabIndex = 0;
      this.toolStrip.Text = "toolStrip1";
      // 
      // propSeparator
      // 
      this.propSeparator.Name = "propSeparator";
      this.propSeparator.Size = new System.Drawing.Size(6, 26);
      // 
      // addRemSeparator
      // 
      this.addRemSeparator.Name = "addRemSeparator";
      this.addRemSeparator.Size = new System.Drawing.Size(6, 26);
      // 
      // propertyButton
      // 
      this.propertyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.propertyButton.Image = ((System.Drawing.Image)(Resources.Flat_gear_s16));
      this.propertyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.propertyButton.Name = "propertyButton";
      this.propertyButton.Size = new System.Drawing.Size(24, 23);
      this.propertyButton.Text = "Properties";
      this.propertyButton.Click += new System.EventHandler(this.propertyButton_Click);
      // 
      // openFolderButton
      // 
      this.openFolderButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.openFolderButton.Image = ((System.Drawing.Image)(Resources.Flat_folder_open_s16));
      this.openFolderButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.openFolderButton.Name = "openFolderButton";
      this.openFolderButton.Size = new System.Drawing.Size(24, 23);
      this.openFolderButton.Click += new System.EventHandler(this.openFolderButton_Click);
      // 
      // addButton
      // 
      this.addButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.addButton.Image = ((System.Drawing.Image)(Resources.Flat_copy_add_s16));
      this.addButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.addButton.Name = "addButton";
      this.addButton.Size = new System.Drawing.Size(24, 23);
      this.addButton.Text = "Add";
      this.addButton.Click += new System.EventHandler(this.addButton_Click);
      // 
      // removeButton
      // 
      this.removeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.removeButton.Image = ((System.Drawing.Image)(Resources.Flat_delete_s16));
      this.removeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.removeButton.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
      this.removeButton.Name = "removeButton";
      this.removeButton.Size = new System.Drawing.Size(24, 23);
      this.removeButton.Text = "Remove";
      this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
      // 
      // moveDownButton
      // 
      this.moveDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.moveDownButton.Image = ((System.Drawing.Image)(Resources.Flat_down_circular_s16));
      this.moveDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.moveDownButton.Name = "moveDownButton";
      this.moveDownButton.Size = new System.Drawing.Size(24, 23);
      this.moveDownButton.Text = "Move Down";
      this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
      // 
      // moveUpButton
      // 
      this.moveUpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.moveUpButton.Image = ((System.Drawing.Image)(Resources.Flat_up_circular_s16));
      this.moveUpButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.moveUpButton.Name = "moveUpButton";
      this.moveUpButton.Size = new System.Drawing.Size(24, 23);
      this.moveUpButton.Text = "Move Up";
      this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
      // 
      // MediaBinTools
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.Controls.Add(this.toolStrip);
      this.Name = "MediaBinTools";
      this.Size = new System.Drawing.Size(249, 26);
      this.toolStrip.ResumeLayout(false);
      this.toolStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

  }

}
