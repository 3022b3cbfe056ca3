namespace melveLia.Mercalli.UI
{
	partial class KryptonRollershutterCompensationCheckboxControl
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

		private void InitializeComponent()
		{
			this.rollershutterCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.SuspendLayout();
			// 
			// rollershutterCheckBox
			// 
			this.rollershutterCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rollershutterCheckBox.Location = new System.Drawing.Point(0, 0);
			this.rollershutterCheckBox.Name = "rollershutterCheckBox";
			this.rollershutterCheckBox.Size = new System.Drawing.Size(201, 32);
			this.rollershutterCheckBox.TabIndex = 0;
			this.rollershutterCheckBox.Values.Text = "Rollershutter Compensation";
			this.rollershutterCheckBox.CheckedChanged += new System.EventHandler(this.rollershutterCheckBox_CheckedChanged);
			// 
			// KryptonRollershutterCompensationCheckboxControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.rollershutterCheckBox);
			this.Name = "KryptonRollershutterCompensationCheckboxControl";
			this.Size = new System.Drawing.Size(201, 32);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox rollershutterCheckBox;
	}
}
