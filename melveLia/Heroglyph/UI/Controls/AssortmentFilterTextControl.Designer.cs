namespace melveLia.Heroglyph.UI.Controls
{
    partial class AssortmentFilterTextControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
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
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.comboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.resetButtonSpecAny = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            this.addItemTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.comboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBox
            // 
            this.comboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecAny[] {
            this.resetButtonSpecAny});
            this.comboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBox.DropBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.InputControlStandalone;
            this.comboBox.DropDownWidth = 136;
            this.comboBox.Location = new System.Drawing.Point(0, 0);
            this.comboBox.MaximumSize = new System.Drawing.Size(300, 0);
            this.comboBox.MinimumSize = new System.Drawing.Size(90, 0);
            this.comboBox.Name = "comboBox";
            this.comboBox.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.SparklePurple;
            this.comboBox.Size = new System.Drawing.Size(92, 21);
            this.comboBox.StateActive.ComboBox.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)
                        | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left)
                        | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right);
            this.comboBox.StateActive.ComboBox.Border.Width = 1;
            this.comboBox.StateCommon.ComboBox.Back.Color1 = System.Drawing.Color.LightGray;
            this.comboBox.StateCommon.ComboBox.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)
                        | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left)
                        | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right);
            this.comboBox.StateCommon.ComboBox.Border.Rounding = 0;
            this.comboBox.StateCommon.ComboBox.Border.Width = 0;
            this.comboBox.StateCommon.ComboBox.Content.Padding = new System.Windows.Forms.Padding(0);
            this.comboBox.TabIndex = 0;
            this.comboBox.Text = "Search";
            this.comboBox.Enter += new System.EventHandler(this.comboBox_Enter);
            this.comboBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.comboBox_PreviewKeyDown);
            this.comboBox.Leave += new System.EventHandler(this.comboBox_Leave);
            this.comboBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyUp);
            this.comboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            this.comboBox.TextChanged += new System.EventHandler(this.comboBox_TextChanged);
            // 
            // resetButtonSpecAny
            // 
            this.resetButtonSpecAny.Edge = ComponentFactory.Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.resetButtonSpecAny.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.Close;
            this.resetButtonSpecAny.UniqueName = "D7E4E7E46C5E4A3801A4C4184C244CE7";
            this.resetButtonSpecAny.Click += new System.EventHandler(this.resetButtonSpecAny_Click);
            // 
            // addItemTimer
            // 
            this.addItemTimer.Interval = 800;
            this.addItemTimer.Tick += new System.EventHandler(this.addItemTimer_Tick);
            // 
            // AssortmentFilterTextControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.comboBox);
            this.Name = "AssortmentFilterTextControl";
            this.Size = new System.Drawing.Size(92, 22);
            ((System.ComponentModel.ISupportInitialize)(this.comboBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonComboBox comboBox;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecAny resetButtonSpecAny;
        private System.Windows.Forms.Timer addItemTimer;
    }
}
