using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using melveLia.Heroglyph.UI.Components;
using melveLia.Heroglyph.UI.Productions;

namespace melveLia.Heroglyph.UI.Controls
{
    /// <summary>
    /// Implements the ProductionStockUserControl with a numeric 'Time' control.
    /// </summary>
    public class ProductionStockTimeControl : ProductionStockUserControl
    {
        private System.ComponentModel.IContainer components;
        private melveLia.UI.Controls.NumericControl timeNumeric;

        /// <summary>
        /// Releases the resources that are used by the component.
        /// </summary>
        /// <param name="disposing">	<b>True</b> if managed resources should be disposed;
        /// otherwise, <b>false</b>.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.timeNumeric = new melveLia.UI.Controls.NumericControl();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // timeNumeric
            // 
            this.timeNumeric.AutoSize = true;
            this.timeNumeric.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.timeNumeric.BackColor = System.Drawing.Color.Transparent;
            this.timeNumeric.DecimalPlaces = 1;
            this.timeNumeric.Dock = DockStyle.Fill;
            this.timeNumeric.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.timeNumeric.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.timeNumeric.Location = new System.Drawing.Point(0, 0);
            this.timeNumeric.Name = "timeNumeric";
            this.timeNumeric.ResetVisible = false;
            this.timeNumeric.Size = new System.Drawing.Size(100, 24);
            this.timeNumeric.TabIndex = 2;
            this.timeNumeric.UnitText = "sec.";
            this.timeNumeric.ValueChanged += new System.EventHandler(this.timeNumeric_ValueChanged);
            // 
            // ProductionStockTimeControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.timeNumeric);
            this.MinimumSize = new System.Drawing.Size(100, 0);
            this.Name = "ProductionStockTimeControl";
            this.Size = new System.Drawing.Size(100, 24);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ProductionStockTimeControl()
        {
            InitializeComponent();
            // Stays disabled until ChangeStockValue receives a non-null stock, and a null stock
            // disables it again.
            timeNumeric.Enabled = false;
        }
            
        /// <summary>
        /// Updates the Text values for the control.
        /// Override this method to set localized texts in All sub-controls.
        /// </summary>
        protected override void Localize()
        {
            timeNumeric.UnitText = WindowManager.LocalizedText(EnumTxt.Sec);
        }
   
        /// <summary>
        /// Updates the stock dependend values of the control fields.
        /// Called when the control should represent new stock value (may null).
        /// </summary>
        /// <param name="stock">The new stock (may null).</param>
        protected override void ChangeStockValue(Stock stock)
        {
            if (stock != null)
            {
                if (stock.Behavior == null)
                    throw new NullReferenceException("Stock.Behavior");

                // Only behavior types that carry a time are accepted. Any other type throws
                // instead of showing a meaningless value.
                if (!Behavior.ContainsTime(stock.Behavior.Type))
                    throw new NotSupportedException("Not supported Behavior.Type: " + 
                        stock.Behavior.Type.ToString());

                // The allowed range comes from the stock's behavior and bounds every value
                // UpdateValue writes into the control.
                timeNumeric.Maximum = stock.Behavior.MaxTime;
                timeNumeric.Minimum = stock.Behavior.MinTime;
                timeNumeric.ResetValue = stock.Behavior.MinTime;
            }

            timeNumeric.Enabled = stock != null;
        }
        
        /// <summary>
        /// Updates the 'Value' control field with the value of the 'stock' depending the RefType.
        /// Called when the stock or the RefType was changed.
        /// </summary>
        protected override void UpdateValue()
        {
            // The stock time is clamped into the control's range before display. With limits 0 to
            // 10, a time of 12 shows 10. Without a stock the field shows 0.
            if (StockEdit != null)
                timeNumeric.Value = Math.Max(timeNumeric.Minimum, 
                    Math.Min(timeNumeric.Maximum, StockEdit.Time));
            else
            {
                timeNumeric.Minimum = Math.Min(timeNumeric.Minimum, (decimal)0);
                timeNumeric.Value = (decimal)0; 
            }
        }

        /// <summary>
        /// Handles user time changes.
        /// </summary>
        private void timeNumeric_ValueChanged(object sender, EventArgs e)
        {
            // Changes made while either counter is raised are not written back. A stock update
            // that returns to this control during the write below therefore does not start another
            // write.
            if (DesignMode || StockEdit == null || 
                InnerEditCounter != 0 || ProtectStockCounter != 0) 
                    return;
            
            // The raised counter marks this write as coming from the control itself.
            InnerEditCounter++;            
            StockEdit.Time = timeNumeric.Value;
            InnerEditCounter--;
        }
    }
}
