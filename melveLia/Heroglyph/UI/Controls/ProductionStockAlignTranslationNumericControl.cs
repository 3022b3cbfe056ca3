/*
 * Edits the horizontal and vertical translation entries of a stock's alignment string with two
 * numeric boxes. UpdateValue reads both entries out of StockEdit.Alignment into the boxes, and
 * shows 0 when there is no StockEdit. A user edit composes a single entry from the changed box,
 * merges it into the alignment with AddAlignment and writes the result back. The base class's
 * counters keep these two directions from feeding each other.
 */
using System;
using melveLia.Heroglyph.UI.Productions;
using melveLia.UI.Controls;

namespace melveLia.Heroglyph.UI.Controls
{
    public class ProductionStockAlignTranslationNumericControl : ProductionStockUserControl
    {

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private NumericControl hrzControl;
        private NumericControl vrtControl;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;

        /// <summary>
        /// Both boxes stay disabled until ChangeStockValue receives a stock.
        /// </summary>
        public ProductionStockAlignTranslationNumericControl()
            : base()
        {
            InitializeComponent();

            hrzControl.Enabled = false;
            vrtControl.Enabled = false;
        }

        protected override void Localize()
        {
        }

        /// <summary>
        /// A stock without Behavior is rejected with an exception; a null stock disables both
        /// boxes.
        /// </summary>
        protected override void ChangeStockValue(Stock stock)
        {
            if (stock != null && stock.Behavior == null)
                throw new NullReferenceException("Stock.Behavior");

            hrzControl.Enabled = stock != null;
            vrtControl.Enabled = stock != null;
        }
        protected override void UpdateValue()
        {
            if (StockEdit != null)
            {
                hrzControl.Value = Stock.ExtractAlignmentDecimalData(Stock.FindAlignment(StockEdit.Alignment,
                                                                     Productions.StockAligment.Translate_Horizontal));

                vrtControl.Value = Stock.ExtractAlignmentDecimalData(Stock.FindAlignment(StockEdit.Alignment,
                                                                     Productions.StockAligment.Translate_Vertical));

            }
            else
            {
                hrzControl.Value = 0;
                vrtControl.Value = 0;
            }
        }

        /// <summary>
        /// Ignores changes made while either counter is raised, such as values pushed in during an
        /// update. Raising InnerEditCounter while the alignment is written back keeps any change
        /// that the write triggers from re-entering here. Only the entry for the box that fired is
        /// replaced.
        /// </summary>
        private void numeric_ValueChanged(object sender, EventArgs e)
        {
            if (DesignMode || StockEdit == null || InnerEditCounter != 0 || ProtectStockCounter != 0)
                return;

            InnerEditCounter++;

            var align = StockEdit.Alignment;

            if (sender == hrzControl)
            {
                align = Stock.AddAlignment(align,
                        Stock.ComposeAlignmentString(
                        Productions.StockAligment.Translate_Horizontal, (decimal)hrzControl.Value));
            }
            else if (sender == vrtControl)
            {
                align = Stock.AddAlignment(align,
                        Stock.ComposeAlignmentString(
                        Productions.StockAligment.Translate_Vertical, (decimal)vrtControl.Value));
            }

            StockEdit.Alignment = align;

            InnerEditCounter--;
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the horizontal box, an "x" label and the vertical box in one row. Each box ranges
        /// from -1000 to 1000 with two decimals and steps of 0.5.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.hrzControl = new NumericControl();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.vrtControl = new NumericControl();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.hrzControl, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.vrtControl, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(172, 30);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // hrzControl
            // 
            this.hrzControl.AutoSize = true;
            this.hrzControl.BackColor = System.Drawing.Color.Transparent;
            this.hrzControl.DecimalPlaces = 2;
            this.hrzControl.Increment = 0.5M;
            this.hrzControl.Location = new System.Drawing.Point(3, 3);
            this.hrzControl.Maximum = 1000M;
            this.hrzControl.Minimum = -1000M;
            this.hrzControl.Name = "hrzControl";
            this.hrzControl.ResetVisible = false;
            this.hrzControl.Size = new System.Drawing.Size(69, 24);
            this.hrzControl.TabIndex = 1;
            this.hrzControl.UnitVisible = false;
            this.hrzControl.ValueChanged += new System.EventHandler(this.numeric_ValueChanged);
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(78, 3);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(16, 19);
            this.kryptonLabel1.TabIndex = 3;
            this.kryptonLabel1.Values.Text = "x";
            // 
            // vrtControl
            // 
            this.vrtControl.AutoSize = true;
            this.vrtControl.BackColor = System.Drawing.Color.Transparent;
            this.vrtControl.DecimalPlaces = 2;
            this.vrtControl.Increment = 0.5M;
            this.vrtControl.Location = new System.Drawing.Point(100, 3);
            this.vrtControl.Maximum = 1000M;
            this.vrtControl.Minimum = -1000M;
            this.vrtControl.Name = "vrtControl";
            this.vrtControl.ResetVisible = false;
            this.vrtControl.Size = new System.Drawing.Size(69, 24);
            this.vrtControl.TabIndex = 2;
            this.vrtControl.UnitVisible = false;
            this.vrtControl.ValueChanged += new System.EventHandler(this.numeric_ValueChanged);
            // 
            // ProductionStockAlignTranslationNumericControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ProductionStockAlignTranslationNumericControl";
            this.Size = new System.Drawing.Size(172, 30);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
