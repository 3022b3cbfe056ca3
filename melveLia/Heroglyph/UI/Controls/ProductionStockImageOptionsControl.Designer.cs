namespace melveLia.Heroglyph.UI.Controls
{
    partial class ProductionStockImageOptionsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rootPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.scaleLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.scaleControl = new ProductionStockTextScaleControl();
            this.ratioLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.ratioControl = new ProductionStockAlignAspectComboboxControl();
            this.styleLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.styleControl = new ProductionStockPresetDropDownControl();
            this.translateLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.translationControl = new ProductionStockAlignTranslationNumericControl();  
            ((System.ComponentModel.ISupportInitialize)(this.rootPanel)).BeginInit();
            this.rootPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scaleControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratioControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.translationControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // rootPanel
            // 
            this.rootPanel.AutoSize = true;
            this.rootPanel.Controls.Add(this.tableLayoutPanel1);
            this.rootPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rootPanel.Location = new System.Drawing.Point(0, 0);
            this.rootPanel.Name = "rootPanel";
            this.rootPanel.Size = new System.Drawing.Size(226, 148);
            this.rootPanel.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.scaleLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.scaleControl, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.ratioLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ratioControl, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.styleLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.styleControl, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.translateLabel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.translationControl, 1, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(226, 148);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // scaleLabel
            // 
            this.scaleLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.scaleLabel.Location = new System.Drawing.Point(3, 3);
            this.scaleLabel.Name = "scaleLabel";
            this.scaleLabel.Size = new System.Drawing.Size(39, 19);
            this.scaleLabel.TabIndex = 0;
            this.scaleLabel.Values.Text = "Scale:";
            // 
            // scaleControl
            // 
            this.scaleControl.AutoSize = true;
            this.scaleControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.scaleControl.BackColor = System.Drawing.Color.Transparent;
            this.scaleControl.Location = new System.Drawing.Point(51, 3);
            this.scaleControl.Name = "scaleControl";
            this.scaleControl.Size = new System.Drawing.Size(83, 24);
            this.scaleControl.TabIndex = 1;
            this.scaleControl.WindowManagerComponent = null;
            this.scaleControl.StockPropertyModified += new System.EventHandler(this.stocks_StockPropertyModified);
            // 
            // ratioLabel
            // 
            this.ratioLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.ratioLabel.Location = new System.Drawing.Point(3, 33);
            this.ratioLabel.Name = "ratioLabel";
            this.ratioLabel.Size = new System.Drawing.Size(39, 19);
            this.ratioLabel.TabIndex = 2;
            this.ratioLabel.Values.Text = "Ratio:";
            // 
            // ratioControl
            // 
            this.ratioControl.AutoSize = true;
            this.ratioControl.Location = new System.Drawing.Point(51, 33);
            this.ratioControl.MinimumSize = new System.Drawing.Size(140, 24);
            this.ratioControl.Name = "ratioControl";
            this.ratioControl.Size = new System.Drawing.Size(140, 24);
            this.ratioControl.TabIndex = 3;
            this.ratioControl.WindowManagerComponent = null;
            this.ratioControl.StockPropertyModified += new System.EventHandler(this.stocks_StockPropertyModified);
            // 
            // styleLabel
            // 
            this.styleLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.styleLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.styleLabel.Location = new System.Drawing.Point(3, 63);
            this.styleLabel.Name = "styleLabel";
            this.styleLabel.Size = new System.Drawing.Size(38, 46);
            this.styleLabel.TabIndex = 4;
            this.styleLabel.Values.Text = "Style:";
            // 
            // styleControl
            // 
            this.styleControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.styleControl.BackColor = System.Drawing.Color.Transparent;
            this.styleControl.ButtonImageSize = new System.Drawing.Size(50, 36);
            this.styleControl.DefaultPresets = EnumValues.PresetVideowallDesign;
            this.styleControl.Location = new System.Drawing.Point(51, 63);
            this.styleControl.Name = "styleControl";
            this.styleControl.Size = new System.Drawing.Size(72, 46);
            this.styleControl.TabIndex = 5;
            this.styleControl.WindowManagerComponent = null;
            this.styleControl.StockPropertyModified += new System.EventHandler(this.stocks_StockPropertyModified);
            // 
            // translateLabel
            // 
            this.translateLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.translateLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.translateLabel.Location = new System.Drawing.Point(3, 115);
            this.translateLabel.Name = "translateLabel";
            this.translateLabel.Size = new System.Drawing.Size(42, 30);
            this.translateLabel.TabIndex = 6;
            this.translateLabel.Values.Text = "Move:";
            // 
            // translationControl
            // 
            this.translationControl.AutoSize = true;
            this.translationControl.BackColor = System.Drawing.Color.Transparent;
            this.translationControl.Location = new System.Drawing.Point(51, 115);
            this.translationControl.Name = "translationControl";
            this.translationControl.Size = new System.Drawing.Size(172, 30);
            this.translationControl.TabIndex = 7;
            this.translationControl.WindowManagerComponent = null;
            this.translationControl.StockPropertyModified += new System.EventHandler(this.stocks_StockPropertyModified);
            // 
            // ProductionStockImageOptionsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.Controls.Add(this.rootPanel);
            this.Name = "ProductionStockImageOptionsControl";
            this.Size = new System.Drawing.Size(226, 148);
            ((System.ComponentModel.ISupportInitialize)(this.rootPanel)).EndInit();
            this.rootPanel.ResumeLayout(false);
            this.rootPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scaleControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratioControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.translationControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonPanel rootPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel scaleLabel;
        private ProductionStockTextScaleControl scaleControl;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel ratioLabel;
        private ProductionStockAlignAspectComboboxControl ratioControl;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel styleLabel;
        private ProductionStockPresetDropDownControl styleControl;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel translateLabel;
        private ProductionStockAlignTranslationNumericControl translationControl;
    }
}
