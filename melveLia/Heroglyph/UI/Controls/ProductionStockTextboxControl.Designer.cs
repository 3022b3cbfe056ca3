namespace melveLia.Heroglyph.UI.Controls {

    partial class ProductionStockTextboxControl {

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.textBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.AcceptsReturn = true;
            this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox.Enabled = false;
            this.textBox.Location = new System.Drawing.Point(0, 0);
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.textBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox.Size = new System.Drawing.Size(150, 150);
            this.textBox.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.textBox.StateCommon.Back.Color1 = System.Drawing.Color.DarkGray;
            this.textBox.StateCommon.Border.Color1 = System.Drawing.Color.Gray;
            this.textBox.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.textBox.StateCommon.Content.Color1 = System.Drawing.Color.Black;
            this.textBox.StateDisabled.Back.Color1 = System.Drawing.Color.Black;
            this.textBox.StateDisabled.Content.Color1 = System.Drawing.Color.White;
            this.textBox.TabIndex = 0;
            this.textBox.Text = "Test";
            this.textBox.WordWrap = false;
            this.textBox.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox.Leave += new System.EventHandler(this.textBox_Leave);
            this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // ProductionStockTextboxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.textBox);
            this.Name = "ProductionStockTextboxControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ComponentFactory.Krypton.Toolkit.KryptonTextBox textBox;
    }
}
