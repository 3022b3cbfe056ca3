namespace melveLia.Heroglyph.UI.Controls
{
    partial class ProductionStockAlignAspectComboboxControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelõscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode fr die Designerunterstzung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor gendert werden.
        /// </summary>
        private void InitializeComponent()
        {
			this.comboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			((System.ComponentModel.ISupportInitialize)(this.comboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// comboBox
			// 
			this.comboBox.AlwaysActive = false;
			this.comboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox.DropDownWidth = 150;
			this.comboBox.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
			this.comboBox.Location = new System.Drawing.Point(0, 0);
			this.comboBox.MinimumSize = new System.Drawing.Size(120, 22);
			this.comboBox.Name = "comboBox";
			this.comboBox.Size = new System.Drawing.Size(150, 22);
			this.comboBox.TabIndex = 0;
			this.comboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// ProductionStockAlignAspectComboboxControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSize = true;
			this.Controls.Add(this.comboBox);
			this.Name = "ProductionStockAlignAspectComboboxControl";
			this.Size = new System.Drawing.Size(150, 23);
			((System.ComponentModel.ISupportInitialize)(this.comboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion

		private ComponentFactory.Krypton.Toolkit.KryptonComboBox comboBox;
    }
}
