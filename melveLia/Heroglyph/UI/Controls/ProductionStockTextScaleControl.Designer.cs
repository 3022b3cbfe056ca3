namespace melveLia.Heroglyph.UI.Controls
{
	partial class ProductionStockTextScaleControl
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
			this.textScaleNumericControl = new melveLia.UI.Controls.NumericControl();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// textScaleNumericControl
			// 
			this.textScaleNumericControl.AutoSize = true;
			this.textScaleNumericControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.textScaleNumericControl.BackColor = System.Drawing.Color.Transparent;
			this.textScaleNumericControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textScaleNumericControl.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
			this.textScaleNumericControl.Location = new System.Drawing.Point(0, 0);
			this.textScaleNumericControl.Maximum = new decimal(new int[] {
			10000,
			0,
			0,
			0});
			this.textScaleNumericControl.Name = "textScaleNumericControl";
			this.textScaleNumericControl.ResetValue = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.textScaleNumericControl.ResetVisible = false;
			this.textScaleNumericControl.Size = new System.Drawing.Size(83, 24);
			this.textScaleNumericControl.TabIndex = 3;
			this.textScaleNumericControl.UnitText = "%";
			this.textScaleNumericControl.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.textScaleNumericControl.ValueChanged += new System.EventHandler(this.textScaleNumericControl_ValueChanged);
			// 
			// ProductionStockTextScaleControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.textScaleNumericControl);
			this.Name = "ProductionStockTextScaleControl";
			this.Size = new System.Drawing.Size(83, 24);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private melveLia.UI.Controls.NumericControl textScaleNumericControl;
	}
}
